using UnityEngine;

/// <summary>
/// Copies the position of FixedCam each frame, without its rotation.
/// </summary>
public class CameraFix : MonoBehaviour {
	public Transform FixedCam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = FixedCam.position;
	}
}
