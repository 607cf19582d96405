/*
 * Eases the boat toward shipstop while bellring._CanPullBoat is set; when waitboatup is raised,
 * pulling stops and from the next frame the player is pinned to the boat with offsets and a
 * uniform scale, with TestMove and the bell's collider disabled.
 */
using UnityEngine;

public class GoONBoat : MonoBehaviour {
	
	private bool GoToBoat;
	public GameObject Player;
	public GameObject bell;
	public float x_fix;
	public float y_fix;
	public float z_fix;
	public float allscale;
	
	public static bool _BoatingState;
	public static bool waitboatup;
	
	private TestMove TestMove;
	
	public Vector3 shipstop;
	// Use this for initialization
	void Start () {
		
	}
	
	public void Awake(){
		GoToBoat = false;
		_BoatingState = false;
		waitboatup = false;
		TestMove = Player.GetComponent<TestMove>();
		TestMove.enabled = true;
		bell.collider.enabled = false;
	}
	
	void Update () {
		if(GoToBoat && !waitboatup)
		{
			Player.transform.position = new Vector3 (transform.position.x+x_fix,transform.position.y+y_fix,transform.position.z+z_fix);
			_BoatingState = true;
			Player.transform.localScale = new Vector3 (allscale, allscale, allscale);
			bell.collider.enabled = false;
			TestMove.enabled = false;
		}
		if(bellring._CanPullBoat)
		{
			transform.position = Vector3.Lerp(transform.position,shipstop,Time.deltaTime);
		}
		
		// This runs after the pinning check, so the player is attached one frame after waitboatup
		// is raised.
		if(waitboatup)
		{
			GoToBoat = true;
			bellring._CanPullBoat = false;
			waitboatup =false;
		}
	}
}
