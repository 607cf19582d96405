/*
 * Drives the material's _Cutoff from the static cutoffcheck: 1 ping-pongs it between 0 and 1 over
 * time, 2 holds it at 1, and any other value leaves it unchanged.
 */
using UnityEngine;

public class TIPuse : MonoBehaviour {
	
		public static float cutoffcheck;
		
	void Start () {
	
	}
	
	void Update () {

		
		if(cutoffcheck == 1){
		float cutoff = Mathf.PingPong( Time.time,1);
		renderer.material.SetFloat("_Cutoff", cutoff);			
		}
		
			if(cutoffcheck == 2){
		
		renderer.material.SetFloat("_Cutoff", 1);			
		}

	}
}
