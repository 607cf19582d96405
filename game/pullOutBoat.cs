/*
 * While the left button is held over an object tagged boat, horizontal mouse motion steps TransVal
 * by 0.1. TransVal is written each frame to the boat material's _Cutoff.
 */
using UnityEngine;

public class pullOutBoat : MonoBehaviour {

	public GameObject boat;
	float TransVal;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The value is written before input is read, so a change shows on the next frame.
		boat.renderer.material.SetFloat("_Cutoff",TransVal);

		RaycastHit hit;

		if(Input.GetMouseButton(0)) 
		{
            		if(Physics.Raycast(ray,out hit))
            		{
                		if(hit.transform.tag == "boat"){
                    			// Bounds are checked before the step, so TransVal can reach about
                    			// 1.1 or -0.1. For example, from 1.0 a rightward move still adds
                    			// 0.1.
                    			if(Input.GetAxis("Mouse X") > 0 && TransVal <=1) {
                        			TransVal += 0.1f;
                    			}
                    			if(Input.GetAxis("Mouse X") < 0 && TransVal >=0) {
                        			TransVal -= 0.1f;
                    			}
                		}
            		}
        	}
	}
}
