/*
 * Carries the player on a boat that eases toward TargetPos and sets the player down at GetDownPos
 * on arrival. It shares GoONBoat._BoatingState with other scripts: true while the boat is still
 * far from the target, false once the player stands at GetDownPos.
 */
using UnityEngine;

public class BoatMoveToPos : MonoBehaviour {
	public Vector3 TargetPos;
	public Vector3 GetDownPos;
	
	public Transform Player;
	
	
	public float MoveSpeed;
	public float minimumDis;
	
	private bool BoatOnLand;
	private bool RightOnLand;
	
	
	// Use this for initialization
	void Awake () {
		GoONBoat._BoatingState = false;
		BoatOnLand = false;
		RightOnLand = false;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		print(GoONBoat._BoatingState);
		// A per-frame Lerp fraction closes a share of the remaining gap each frame, so the boat
		// slows as it nears the target.
		transform.position = Vector3.Lerp(transform.position,TargetPos,MoveSpeed*Time.deltaTime);
		
		if(Vector3.Distance(transform.position , TargetPos) > minimumDis)
		{
			// Parenting makes the player ride along with the boat.
			Player.parent = transform;
			
			GoONBoat._BoatingState = true;
		}
		
		if(Vector3.Distance(transform.position , TargetPos) <= minimumDis && GoONBoat._BoatingState == true)
		{
			Player.position = GetDownPos;
			PlayerMove.ClickPosition = GetDownPos;
		}
		if(Vector3.Distance(Player.position , GetDownPos) <= 0.1f)
		{
			Player.parent = null;
			GoONBoat._BoatingState = false;
		}
	}
}
