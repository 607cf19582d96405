using UnityEngine;

public class ArcT : MonoBehaviour {
	
	public GameObject TheArcStart;
	public GameObject TheArcEnd;
	/// <summary>
	/// Static and reset in Awake, so one player touch makes every ArcT frog in the scene leap.
	/// </summary>
	public static bool frogScare;
	
	public float frogspeed;
	private float progress;
	public float IfyouwantDestory;
	
	public AudioClip FrogVoice;
	// Use this for initialization
	void Start () 
	{
		
	}
	void Awake()
	{
		frogScare = false
		;
	}
	// Update is called once per frame
	void Update () 
	{
		if(frogScare == true)
		{
			Vector3 CenterPos = (TheArcStart.transform.position + TheArcEnd.transform.position) * 0.5F;//找到中点位置
			// Lowering the centre by 1 unit makes the slerp bow upward between the two ends.
			CenterPos -= Vector3.up;
			Vector3 RelaStart = TheArcStart.transform.position - CenterPos;
			Vector3 RelaEnd = TheArcEnd.transform.position - CenterPos;
			// t grows by Time.deltaTime * frogspeed each frame, so the frog travels the arc.
			progress += Time.deltaTime * frogspeed;
			transform.position = Vector3.Slerp(RelaStart, RelaEnd, progress);
			transform.position +=CenterPos;
		}
		
		// Destroyed once it drops below the IfyouwantDestory height.
		if(transform.position.y < IfyouwantDestory)
		{
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player" )
		{
			frogScare = true;
			
			audio.PlayOneShot(FrogVoice);
		}
	}
}
