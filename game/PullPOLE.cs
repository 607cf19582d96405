/*
 * Runs the pole-pulling step. Clicking after at least two ropes are taken starts the pull, and the
 * pole then moves toward the man each frame; within 0.2 units the step counts as done. While
 * mission2clean is set, this clears the pull animation flag, disables the flystone component on
 * BellRingRing, enables that component's collider, and destroys the pole. Destroying this object
 * also sets mission2clean.
 */
using UnityEngine;

public class PullPOLE : MonoBehaviour {
	
	public GameObject pole;
	public GameObject waterSplin;
	public GameObject hintStar;
	public Transform man;
	public static bool rope1;
	public static bool rope2;
	private bool mission1clean;
	public static bool mission2clean;
	public static bool OnPullRope;
	public GameObject BellRingRing;
	private flystone flystone;
	
	public void Awake(){
		flystone = BellRingRing.GetComponent<flystone>();
		// The flag is static, so it is reset here so a newly loaded scene starts unfinished.
		mission2clean = false;
	}
	
	
	void Start () {
		
	}
	
	void Update () {
	
		if(mission1clean && TestMove.ropeTaken >=2){
			// The pole is placed a deltaTime fraction of the way from this object toward the man,
			// and the distance tests below also measure from this object's position.
			pole.transform.position = Vector3.Lerp(transform.position, man.position, Time.deltaTime);
			if(Vector3.Distance(transform.position,man.position) > 0.2f){
				OnPullRope = true;
				Destroy(waterSplin);
			}
			
			
			if(Vector3.Distance(transform.position,man.position) < 0.2f){
				mission2clean = true;
				OnPullRope = false;
				mission1clean = false;
				hintStar.SetActive(false);
		}

		}
		if(mission2clean){
			PlayerAnimationControll.PullAnimationState = false;
			flystone.enabled = false;
			flystone.collider.enabled = true;
			Destroy(pole);}
		
	}
	
	void OnMouseDown(){
			
		if(TestMove.ropeTaken >=2){
			mission1clean = true;	
		}
	}
	
	void OnDestroy(){
		mission2clean = true;
	}
}
