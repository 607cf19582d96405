/*
 * Holds a target transform; its space-button branch is empty, so nothing changes.
 */
using UnityEngine;

public class RandomValue : MonoBehaviour {

	public  Transform TargetPos;
	Vector3 RandomPosInSphere;

	void Start () {
	
	}
	
	void Update () {
		
		if (Input.GetButtonDown("space")){
			
		}
	}
}
