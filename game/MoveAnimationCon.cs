/*
 * Click to move: a left click turns the object toward the ray hit, keeping its height, and
 * switches to walking; each physics step then eases toward the target until within 0.01 units,
 * then idles.
 */
using UnityEngine;

public class MoveAnimationCon : MonoBehaviour {
	
	private const int Player_Idle = 0;
	private const int Player_Walk = 1;
	private Vector3 TargetPos;
	private int PlayerState;
	// Use this for initialization
	void Start () {
		SetPlayerState(Player_Idle);
		TargetPos = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit))
			{
				TargetPos = hit.point;
				transform.LookAt(new Vector3(TargetPos.x, transform.position.y, TargetPos.z));
				Debug.DrawLine(ray.origin, hit.point);
			}
			SetPlayerState(Player_Walk);
		}
		print(TargetPos);
	}
	
	void FixedUpdate()
	{
		switch(PlayerState)
		{
			case Player_Idle:
				break;
			case Player_Walk:
				PlayerMove(0.03f);
				break;
		}
	}
	
	private void SetPlayerState(int state)
	{
		switch(state)
		{
			case Player_Idle:
				// Target becomes the current position, so a later click without a ray hit idles
				// again at once.
				TargetPos.x = transform.position.x;
				TargetPos.y = transform.position.y;
				TargetPos.z = transform.position.z;
				animation.Play("Idle");
				break;
			case Player_Walk:
				animation.Play("walk");
				break;
			default:
				break;
		}
		PlayerState = state;
	}
	
	void PlayerMove(float speed)
	{	
		if (Mathf.Abs(Vector3.Distance(TargetPos, transform.position)) >= 0.01f)
		{
			// Lerp moves a fixed fraction of the remaining gap each step, so motion slows as the
			// target nears.
			transform.position = Vector3.Lerp(transform.position, TargetPos, speed* Time.deltaTime);
		}
		else
		{
			SetPlayerState(Player_Idle);
		}
	}
}
