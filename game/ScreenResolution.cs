/*
 * Sets the main camera's aspect ratio to 1.6 at start, replacing whatever was assigned to
 * mainCamera.
 */
using UnityEngine;

public class ScreenResolution : MonoBehaviour {
		
		public Camera mainCamera;
		
	void Start () {
		
		mainCamera = Camera.mainCamera;
		mainCamera.aspect = 1.6f;
		
	}
	
	void Update () {
	
	}
}
