/*
 * Moves a 2D player by mouse clicks along NavMesh2D paths. The tag of the clicked collider decides
 * which helper colliders in local_1 to local_6 are switched on. Seven Arc components, Arc to Arc6,
 * form a chain with one enabled at a time. A rope click sets the matching static ifjump flag, and
 * Update starts that arc's coroutine once. The coroutine plays big_jump, then disables its arc and
 * enables the next. The idle, walk or climbing clip is chosen from the distance to the click point
 * and whether the player is above a height line. Facing comes from the click's x offset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class secne3 : MonoBehaviour {
	/// <summary>
	/// Animation state codes passed to SetPlayerAnimationState.
	/// </summary>
	private const int Player_Idle = 1;
	private const int Player_Walk = 2;
	private const int Player_ClimbUp = 3;
	private const int Player_Climbing = 4;
	private const int Player_ClimbingEnd = 5;
	private const int Player_BigJump = 6;
	private const int Player_CatchTop = 7;
	
	public Transform PlayerController;
	/// <summary>
	/// This is the last click point, or the start position; the distance to it picks idle or walk,
	/// and its x sets facing.
	/// </summary>
	private Vector2 ClickPosition;
	private int PlayerState;
	public float playerspeed;
	/// <summary>
	/// It stays null until the first click, so no path walking happens before one.
	/// </summary>
	private List<Vector2> pathPoint;
	/// <summary>
	/// rockon is true above the height line; rockoncheck, set by walk-area clicks, forces it back
	/// to false.
	/// </summary>
	private bool rockon;
	private bool rockoncheck;
	public Transform rock;
	
	/// <summary>
	/// Each arc has a pair of static flags: ifjump requests a jump, and checkjump marks its
	/// coroutine as started.
	/// </summary>
	public Arc Arc;
	public static bool ifjump;
	public static bool checkjump;
	
	public Arc1 Arc1;
	public static bool ifjump1;
	public static bool checkjump1;
	
	public Arc2 Arc2;
	public static bool ifjump2;
	public static bool checkjump2;
	
	public Arc3 Arc3;
	public static bool ifjump3;
	public static bool checkjump3;
	
	public Arc4 Arc4;
	public static bool ifjump4;
	public static bool checkjump4;
	
	public Arc5 Arc5;
	public static bool ifjump5;
	public static bool checkjump5;
	
	public Arc6 Arc6;
	public static bool ifjump6;
	public static bool checkjump6;
	
	/// <summary>
	/// Each rope object's tag follows its arc: "s3rope" while the arc is enabled, "s3ground" after.
	/// </summary>
	public GameObject canclimb;
	public GameObject canclimb1;
	public GameObject canclimb2;
	public GameObject canclimb3;
	public GameObject canclimb4;
	public GameObject canclimb5;
	public GameObject canclimb6;
		
	
	/// <summary>
	/// Helper colliders toggled by the tag of each click.
	/// </summary>
	public GameObject local_1;
	public GameObject local_2;
	public GameObject local_3;
	public GameObject local_4;
	public GameObject local_5;
	public GameObject local_6;
	
	void Start () {
		ClickPosition = transform.position;
		rockon = false;
		rockoncheck = false;
		
		ifjump = false;
		checkjump = false;
		ifjump1 = false;
		checkjump1 = false;
		ifjump2 = false;
		checkjump2 = false;
		ifjump3 = false;
		checkjump3 = false;
		ifjump4 = false;
		checkjump4 = false;
		ifjump5 = false;
		checkjump5 = false;
		ifjump6 = false;
		checkjump6 = false;
		
		
		// Components on this same GameObject replace whatever the inspector assigned.
		Arc = gameObject.GetComponent<Arc>();
		Arc1 = gameObject.GetComponent<Arc1>();
		Arc2 = gameObject.GetComponent<Arc2>();
		Arc3 = gameObject.GetComponent<Arc3>();
		Arc4 = gameObject.GetComponent<Arc4>();
		Arc5 = gameObject.GetComponent<Arc5>();
		Arc6 = gameObject.GetComponent<Arc6>();
			
		// Only Arc starts enabled, and each jumping coroutine hands the turn on, so jumps run Arc,
		// Arc1 and so on through Arc6, in order.
		Arc.enabled = true ;
		Arc1.enabled = false ;
		Arc2.enabled = false ;
		Arc3.enabled = false ;
		Arc4.enabled = false ;
		Arc5.enabled = false ;
		Arc6.enabled = false ;
		
		// Every rope starts clickable; Update retags a rope to "s3ground" once its arc is
		// disabled, so a used rope then only triggers a walk.
		canclimb.tag = "s3rope"; 
		canclimb1.tag = "s3rope"; 
		canclimb2.tag = "s3rope"; 
		canclimb3.tag = "s3rope"; 
		canclimb4.tag = "s3rope"; 
		canclimb5.tag = "s3rope"; 
		canclimb6.tag = "s3rope"; 
		
		// All helper colliders stay off until a click switches some on.
		local_1.collider2D.enabled = false;
		local_2.collider2D.enabled = false;
		local_3.collider2D.enabled = false;
		local_4.collider2D.enabled = false;
		local_5.collider2D.enabled = false;
		local_6.collider2D.enabled = false;
		}
	
	void Update () {
		// Set every frame so the climbing clip always plays at 0.3x, whatever changed it.
		animation["climbing"].speed = 0.3f;
		if(Input.GetMouseButtonDown(0))
		{
			// A zero direction makes this a point test at the cursor's world position.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			// A hit collider has a single tag, so at most one of the following branches runs per
			// click; each sets a new path and ClickPosition.
			if(hit.collider != null && hit.collider.tag == "s3ground")
			{
				local_2.collider2D.enabled = false;
				local_5.collider2D.enabled = false;
				rockoncheck = false;
				pathPoint = NavMesh2D.GetSmoothedPath(transform.position, hit.point);
				ClickPosition = hit.point;
			}
			// A rope click paths the player to the rope and requests a jump from whichever arc is
			// enabled.
			if(hit.collider != null && hit.collider.tag == "s3rope")
			{
				local_1.collider2D.enabled = true;
				local_4.collider2D.enabled = false;
				local_6.collider2D.enabled = true;
				rockoncheck = false;
				pathPoint = NavMesh2D.GetSmoothedPath(transform.position, hit.point);
				ClickPosition = hit.point;
				
				// A flag is set only for an enabled arc whose jump has not started; with one arc
				// enabled, one jump is requested.
				if(checkjump == false && Arc.enabled == true)
				{
					ifjump = true;
				}
				
				if(checkjump1 == false && Arc1.enabled == true)
				{
					ifjump1 = true;
				}
				
				if(checkjump2 == false && Arc2.enabled == true)
				{
					ifjump2 = true;
				}
				
				if(checkjump3 == false && Arc3.enabled == true)
				{
					ifjump3 = true;
				}
				
				if(checkjump4 == false && Arc4.enabled == true)
				{
					ifjump4 = true;
				}
				
				if(checkjump5 == false && Arc5.enabled == true)
				{
					ifjump5 = true;
				}
				
				if(checkjump6 == false && Arc6.enabled == true)
				{
					ifjump6 = true;
				}
					
				
				
			}
			// Walk areas set rockoncheck, which keeps rockon false so the walk clip plays instead
			// of climbing.
			if(hit.collider != null && hit.collider.tag == "s3walk")
			{
				local_1.collider2D.enabled = false;
				local_2.collider2D.enabled = true;
				local_4.collider2D.enabled = true;
				local_5.collider2D.enabled = true;
				rockoncheck = true;
				pathPoint = NavMesh2D.GetSmoothedPath(transform.position, hit.point);
				ClickPosition = hit.point;
			}
			
			if(hit.collider != null && hit.collider.tag == "s3walk2")
			{
				local_6.collider2D.enabled = false;
				local_3.collider2D.enabled = true;
				rockoncheck = true;
				pathPoint = NavMesh2D.GetSmoothedPath(transform.position, hit.point);
				ClickPosition = hit.point;
			}
			
		}
		
		// Walks one path point per frame; a point is dropped once within 0.01 units, and the list
		// empties at the goal.
		if(pathPoint != null && pathPoint.Count > 0)
		{
				// MoveTowards caps the step at playerspeed times the frame time and never
				// overshoots the point.
				transform.position = Vector2.MoveTowards(transform.position,pathPoint[0],playerspeed * Time.deltaTime);
				if(Vector2.Distance(transform.position , pathPoint[0]) < 0.01f){
					pathPoint.RemoveAt(0);
				}
		}
		
		// From 0.1 to 0.2 units away no clip is set, so the current one keeps playing; at 0.15,
		// for example, idle stays idle.
		if(CaculateDistance() <= 0.1f && rockon == false)
		{
			SetPlayerAnimationState(Player_Idle);
		}
		
		if(CaculateDistance() >= 0.2f && rockon == false)
		{
			SetPlayerAnimationState(Player_Walk);
		}
		
		// Climbing plays only when no jump is pending, so it does not replace big_jump mid-jump.
		if(CaculateDistance() >= 0.2f && rockon == true && ifjump == false && ifjump1 == false && ifjump2 == false && ifjump3 == false && ifjump4 == false && ifjump5 == false && ifjump6 == false)
		{
			SetPlayerAnimationState(Player_Climbing);
		}
		
		// checkjump marks the jump as started, so the coroutine starts once per jump; it clears
		// when ifjump does.
		if(ifjump == true  && Arc.enabled == true && checkjump == false)
		{
			checkjump = true;
			StartCoroutine (jumping()); 
		}
		if(ifjump == false)
		{
			checkjump = false;
		}
		// Once an arc is spent its rope is retagged as ground; these checks run every frame, so the
		// tag always follows the enabled state.
		if(Arc.enabled == false )
		{
			ifjump = false;
			canclimb.tag = "s3ground";
		}
		if(Arc.enabled == true )
		{
			canclimb.tag = "s3rope";
		}
		
		// Arc1 to Arc6 repeat the same start, reset and retag steps as Arc.
		if(ifjump1 == true  && Arc1.enabled == true && checkjump1 == false)
		{
			checkjump1 = true;
			StartCoroutine (jumping1()); 
		}
		if(ifjump1 == false)
		{
			checkjump1 = false;
		}
		if(Arc1.enabled == false )
		{
			ifjump1 = false;
			canclimb1.tag = "s3ground";
		}
		if(Arc1.enabled == true )
		{
			canclimb1.tag = "s3rope";
		}
		
		if(ifjump2 == true  && Arc2.enabled == true && checkjump2 == false)
		{
			checkjump2 = true;
			StartCoroutine (jumping2()); 
		}
		if(ifjump2 == false)
		{
			checkjump2 = false;
		}
		if(Arc2.enabled == false )
		{
			ifjump2 = false;
			canclimb2.tag = "s3ground";
		}
		if(Arc2.enabled == true )
		{
			canclimb2.tag = "s3rope";
		}
		
		
		
		if(ifjump3 == true  && Arc3.enabled == true && checkjump3 == false)
		{
			checkjump3 = true;
			StartCoroutine (jumping3()); 
		}
		if(ifjump3 == false)
		{
			checkjump3 = false;
		}
		if(Arc3.enabled == false )
		{
			ifjump3 = false;
			canclimb3.tag = "s3ground";
		}
		if(Arc3.enabled == true )
		{
			canclimb3.tag = "s3rope";
		}
		
		
		if(ifjump4 == true  && Arc4.enabled == true && checkjump4 == false)
		{
			checkjump4 = true;
			StartCoroutine (jumping4()); 
		}
		if(ifjump4 == false)
		{
			checkjump4 = false;
		}
		if(Arc4.enabled == false )
		{
			ifjump4 = false;
			canclimb4.tag = "s3ground";
		}
		if(Arc4.enabled == true )
		{
			canclimb4.tag = "s3rope";
		}
		
		
		if(ifjump5 == true  && Arc5.enabled == true && checkjump5 == false)
		{
			checkjump5 = true;
			StartCoroutine (jumping5()); 
		}
		if(ifjump5 == false)
		{
			checkjump5 = false;
		}
		if(Arc5.enabled == false )
		{
			ifjump5 = false;
			canclimb5.tag = "s3ground";
		}
		if(Arc5.enabled == true )
		{
			canclimb5.tag = "s3rope";
		}
		
		
		if(ifjump6 == true  && Arc6.enabled == true && checkjump6 == false)
		{
			checkjump6 = true;
			StartCoroutine (jumping6()); 
		}
		if(ifjump6 == false)
		{
			checkjump6 = false;
		}
		if(Arc6.enabled == false )
		{
			ifjump6 = false;
			canclimb6.tag = "s3ground";
		}
		if(Arc6.enabled == true )
		{
			canclimb6.tag = "s3rope";
		}
		
		
		// The player is on the rock above this height; exactly at the line, rockon keeps its
		// previous value.
		if(PlayerController.position.y > -46.57722f)
		{
			rockon = true;
		}
		if(PlayerController.position.y < -46.57722f)
		{
			rockon = false;
		}
		
		// This runs after the height test, so a walk-area click overrides it.
		if(rockoncheck == true)
		{
			rockon = false ;
		}
		
		
		// Facing is set by the x gap to the click. At x 1 with a click at 3, the gap is -2, so the
		// player turns to 90 degrees. At x 3 with a click at 1, the gap is 2, so it turns to 270.
		// On arrival the gap is near 0, giving 90.
		if((PlayerController.position.x - ClickPosition.x) < 0.4f)
		{
			PlayerController.rotation = Quaternion.Euler(0 , 90 , 0);
		}
		if((PlayerController.position.x - ClickPosition.x) >= 0.4f)
		{
			PlayerController.rotation = Quaternion.Euler(0 , 270 , 0);
		}
	}
	

	/// <summary>
	/// Walk and climbing switch the footstep audio on and idle switches it off; the other states
	/// leave it as it was.
	/// </summary>
	public void SetPlayerAnimationState(int state){
		switch(state){
		case Player_Idle :{
			animation.Play("idle");
			audio.enabled = false;
			break;		}
		case Player_Walk :{
			animation.Play("walk");
			audio.enabled = true;
			break;		}
		case Player_ClimbUp :{
			animation.Play("Climb_up");
			break;		}
		case Player_Climbing :{
			animation.Play("climbing");
			audio.enabled = true;
			break;		}
		case Player_ClimbingEnd :{
			animation.Play("climbing_end");
			break;		}
		case Player_BigJump :{
			animation.Play("big_jump");
			break;		}
		case Player_CatchTop :{
			animation.Play("catch_top");
			break;		}
		}
	}
	
	/// <summary>
	/// This measures PlayerController, while path walking moves this transform; z is dropped, so
	/// only x and y count.
	/// </summary>
	public float CaculateDistance()
	{
		return Vector2.Distance(PlayerController.position , ClickPosition);
	}
	
	/// <summary>
	/// big_jump starts 0.1 s in, and the next arc is enabled 2.0 s after the coroutine begins.
	/// </summary>
	private IEnumerator jumping ()
	{
		yield return new WaitForSeconds (0.1F);
		SetPlayerAnimationState(Player_BigJump);
		yield return new WaitForSeconds (1.9F);
		Arc.enabled = false ;
		Arc1.enabled = true ;
	}
	
	private IEnumerator jumping1 ()
	{
		yield return new WaitForSeconds (0.1F);
		SetPlayerAnimationState(Player_BigJump);
		yield return new WaitForSeconds (1.9F);
		Arc1.enabled = false ;
		Arc2.enabled = true ;
	}
	
	private IEnumerator jumping2 ()
	{
		yield return new WaitForSeconds (0.1F);
		SetPlayerAnimationState(Player_BigJump);
		yield return new WaitForSeconds (1.9F);
		Arc2.enabled = false ;
		Arc3.enabled = true ;
	}
	
	private IEnumerator jumping3 ()
	{
		yield return new WaitForSeconds (0.1F);
		SetPlayerAnimationState(Player_BigJump);
		yield return new WaitForSeconds (1.9F);
		Arc3.enabled = false ;
		Arc4.enabled = true ;
	}
	
	private IEnumerator jumping4 ()
	{
		yield return new WaitForSeconds (0.1F);
		SetPlayerAnimationState(Player_BigJump);
		yield return new WaitForSeconds (1.9F);
		Arc4.enabled = false ;
		Arc5.enabled = true ;
	}
	
	private IEnumerator jumping5 ()
	{
		yield return new WaitForSeconds (0.1F);
		SetPlayerAnimationState(Player_BigJump);
		yield return new WaitForSeconds (1.9F);
		Arc5.enabled = false ;
		Arc6.enabled = true ;
	}
	
	private IEnumerator jumping6 ()
	{
		yield return new WaitForSeconds (0.1F);
		SetPlayerAnimationState(Player_BigJump);
		yield return new WaitForSeconds (1.9F);
		// The last arc enables no successor, so from then on every rope is retagged as ground.
		Arc6.enabled = false ;
	}
}
