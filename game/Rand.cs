/*
 * On each left click, samples a point within radius 2 of this object and reports whether that
 * point lies nearer to Target than this object does.
 */
using UnityEngine;

public class Rand : MonoBehaviour {

	Vector3 RandomSpherePos;
	Vector3 ComfirmVector;
	float TargetToThisDis;
	float TargetToRandomPosDis;
	
	public Transform Target;
	
	void Start () {
	
	}
	
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			GetRandom();

			if(TargetToRandomPosDis < TargetToThisDis){
				// Only points nearer to Target are kept; when both distances are equal, neither
				// message prints.
				ComfirmVector = RandomSpherePos;
				print ("inside sphere");
			}
			if(TargetToRandomPosDis > TargetToThisDis) {
				print ("not inside");
			}
		}
		}
		
	
	void GetRandom(){
		RandomSpherePos = Random.insideUnitSphere * 2 + transform.position;
		
		TargetToRandomPosDis = Vector3.Distance(RandomSpherePos,Target.position);
		TargetToThisDis = Vector3.Distance(transform.position,Target.position);
	}
}
