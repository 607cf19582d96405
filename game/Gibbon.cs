using UnityEngine;

public class Gibbon : MonoBehaviour {
	public Transform slipboat;
	public AudioClip GibbonVoice;
	public float Gibbonfirst;
	public float GibbonSecond;
	public float Gibbontried;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Audio plays only while slipboat is inside the x window and above the height threshold.
		if(slipboat.position.x > Gibbonfirst && slipboat.position.x < GibbonSecond && slipboat.position.y > Gibbontried)
		{
			audio.enabled = true;
		}
		else
		{
			audio.enabled = false;
		}
	}
}
