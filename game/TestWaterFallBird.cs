/*
 * Once no key or mouse button has been held for SettingTime seconds, moves a bird from the start
 * point toward the end point, then puts it back at the start.
 */
using UnityEngine;

public class TestWaterFallBird : MonoBehaviour {
	
	public float SettingTime;
	
	public float SettingSpeed;
	
	public Transform Bird;
	public Transform StartPosition;
	public Transform EndPosition;
	
	private float TimeCount;
	
	private bool NowFlying;
	
	// Use this for initialization
	void Start () {
	
		Bird.position = StartPosition.position;
	}
	
	// Update is called once per frame
void Update () {
	
	if(!Input.anyKey)
	{
		TimeCount += Time.deltaTime;
	}
	if(Input.anyKey && !NowFlying)
	{
		TimeCount = 0;
	}
	if(TimeCount >= SettingTime)
	{
		// Each step covers a fixed fraction of the remaining gap, so the bird slows near the end.
		// NowFlying stops input from resetting the timer mid-flight.
		Bird.position = Vector3.Lerp(Bird.position,EndPosition.position, SettingSpeed * Time.deltaTime);
		NowFlying = true;
	}
	if(Vector3.Distance(Bird.position,EndPosition.position) <.2f)
	{
		Bird.position = StartPosition.position;
		NowFlying = false;
		TimeCount = 0;
	}
}
}
