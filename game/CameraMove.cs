/*
 * Pans the camera sideways to keep the player near the middle of the screen, within the x range
 * SettingLeftMax to SettingRightMax.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	public Transform PlayerTransform;
	public float SettingLeftMax;
	public float SettingRightMax;
	public float CameraMovingSpeed;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 playerScreenPos = Camera.main.WorldToScreenPoint(PlayerTransform.position);
		
		// A one-pixel dead zone around the centre column lets neither branch fire. The bound is
		// checked before the step, so one step can pass it.
		if(playerScreenPos.x <= Camera.main.pixelWidth/2f - 0.5f)
		{
			if(transform.position.x>=SettingLeftMax)
			{
				transform.Translate(-CameraMovingSpeed*Time.deltaTime,0,0);
			}
		}
		if(playerScreenPos.x >= Camera.main.pixelWidth/2f + 0.5f)
		{
			if(transform.position.x<=SettingRightMax)
			{
				transform.Translate(CameraMovingSpeed*Time.deltaTime,0,0);
			}
		}
	}
}
