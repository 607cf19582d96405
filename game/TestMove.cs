/*
 * Drives a click-to-move player: each click is raycast into the scene, and the tag of the hit
 * collider picks a walk target and which pending action flags to set. Each physics step then walks
 * toward the target. When the player is close enough to the clicked thing, it plays a one-shot
 * animation through SetPlayerAnimationState. While InOneShotAnimation is set, clicks and walking
 * are ignored. Coroutines and animation events clear that flag and finish the action, such as
 * parenting the stone or flower to the left hand. The class also reads and writes static flags on
 * other game classes.
 */
using UnityEngine;
using System.Collections;

public class TestMove : MonoBehaviour {
	
	/// <summary>
	/// State codes passed to SetPlayerAnimationState; PlayerState records the last one.
	/// </summary>
	private const int Player_Idle = 1;
	
	private const int Player_Walk = 2;
	
	private const int Player_Pick = 3;
	
	private const int Player_Throw = 4;
	
	private const int Player_Pull = 5;
	
	private const int Player_Crouch = 6;
	
	private const int Player_Scare = 7;
	
	private const int Player_WearHat = 8;
	
	private const int Player_PutDownHat = 9;
	
	private const int Player_PickFlower = 10;
	
	private const int Player_RideOnBoat = 11;
	
	private const int Player_TwoHandPull = 12;
	
	public Camera CurrentUseCamera;
	
	public Transform Boat;
	
	public Transform Flower;
	
	public Transform LeftHand;
	
	public Transform Stone;
	
	public Transform Snake;
	
	public Transform Rope;
	
	public float PlayerToClickDistance;
	public float PlayerToBoatDistance;
	public float PlayerToStoneDistance;
	public float PlayerToSnakeDistance;
	public float PlayerToSomethinsPickDistance;
	
	public float PlayerMoveSpeed;
	
	public static int ropeTaken;
	
	private Vector3 ClickPosition;
	
	/// <summary>
	/// A click on another tag clears ToPickStoneState, ToPickState and ToPickFlowerState, but not
	/// the throw, pole or bell flags.
	/// </summary>
	private bool ToPickStoneState;
	private bool ToPickState;
	private bool ToThrowStoneState;
	private bool ToPickFlowerState;
	private bool ToPullPoleState;
	private bool ToPullBellState;
	private bool ToRideOnBoat;
	
	/// <summary>
	/// Keys 1 and 2 in Update set these; PutOnOrDownHat clears whichever one is set once its wait
	/// ends, and that stops FixedUpdate from asking for the hat animation again.
	/// </summary>
	private bool RainState;
	private bool NotRainState;
	
	public static bool HaveStoneState;
	
	public bool ForScare;
	
	public bool HaveFish;
	
	public AnimationClip pickAnim;
	
	public AnimationClip ThrowAnim;
	
	public AnimationClip ScareAnim;
	
	public AnimationClip PickFlowerAnim;
	
	public AnimationClip WearHat;
	
	public AnimationClip PutDownHat;
	
	public AnimationClip RideOnBoat;
	
	public AnimationClip FishAnim;
	
	private int PlayerState;
	
	/// <summary>
	/// While this is true, clicks and walking are skipped, and most actions have pinned
	/// ClickPosition to the current spot, so the player stands still.
	/// </summary>
	private bool InOneShotAnimation;
	
	private bool ClickDown;
	
	/// <summary>
	/// Stays true for one second after a scare ends; during that time no new scare starts and
	/// snake.playerscare is left as it is.
	/// </summary>
	private bool ScareOpen;
	
	public Vector3 RideOnship;
	
	void Awake()
	{
		// Statics outlive scene reloads, so the rope count and the held stone restart here. The
		// pole needs at least 2.
		ropeTaken = 0;
		HaveStoneState = false;
	}
	// Use this for initialization
	void Start () {
	
	ClickPosition = transform.position;
		
	SetPlayerAnimationState(Player_Idle);
	}
	
	void Update()
	{	
		// The click is kept for the next physics step, which may come frames later.
		if (Input.GetMouseButtonDown(0))
		{
			ClickDown = true;
		}
		//Testing Raining
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			RainState = true;
			NotRainState = false;
		}
		if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			RainState = false;
			NotRainState = true;
		}
		
		//Testing Raining end 	
	}
	
void FixedUpdate ()
{
	// The ray uses the mouse position at this physics step, not at the moment of the click.
	Ray ray = CurrentUseCamera.ScreenPointToRay(Input.mousePosition);
	RaycastHit hit;
		
	// A click made during a one-shot animation is still cleared below, so it is dropped, not
	// queued.
	if(ClickDown && Physics.Raycast(ray,out hit) && !InOneShotAnimation)
	{
		if(hit.collider.tag == "ground")
		{
			ClickPosition = hit.point;
			// Aiming at the hit point at the player's own height turns the player about the
			// vertical axis only.
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
		}
		
		
		
		if(hit.collider.tag == "boat")
		{
			ClickPosition = hit.point;
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
			// The boat becomes a ride target only once bellring._CanPullBoat is true; before that
			// the player just walks there.
			if(bellring._CanPullBoat == true)
			{
				ToRideOnBoat = true;
			}
		}
		if(hit.collider.tag != "boat")
		{
			ToRideOnBoat = false;
		}
		
		
		
		if(hit.collider.tag == "snake")
		{
			ClickPosition = hit.point;
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
		}
		
		
		
		if(hit.collider.tag == "stone")
		{
			ClickPosition = hit.point;
			
			// The clicked stone replaces the assigned one, so the pick, carry and throw all act on
			// the last stone clicked.
			Stone = hit.collider.transform;
			
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
			ToPickStoneState = true;
		}
		if(hit.collider.tag != "stone")
		{
			ToPickStoneState = false;
		}
		
		if(hit.collider.tag == "bell")
		{
			// A bell click leaves ClickPosition unchanged, so the player turns but does not walk.
			// With a stone in hand it throws, and that blocks the two-hand pull.
			if(HaveStoneState)
			{
				ToThrowStoneState = true;
			}
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
			if(PullPOLE.mission2clean && !ToThrowStoneState)
			{
				print("s");
				ToPullBellState = true;
			}
		}		
		
		
		if(hit.collider.tag == "flower")
		{
			ClickPosition = hit.point;
			
			ToPickFlowerState = true;
		}
		if(hit.collider.tag != "flower")
		{
			ToPickFlowerState = false;
		}
		
		
		
		if(hit.collider.tag == "rope")
		{
			ClickPosition = hit.point;
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
			
			ToPickState = true;
			
			if(!InOneShotAnimation)
			{
				Rope = hit.collider.transform;
			}
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
		}
		if(hit.collider.tag != "rope")
		{
			ToPickState = false;
		}
		
		
		// The pole click also leaves ClickPosition unchanged, so the pull starts where the player
		// stands.
		if(hit.collider.tag == "pole" && ropeTaken >= 2)
		{
			ToPullPoleState = true;
			transform.LookAt(new Vector3(hit.point.x,transform.position.y,hit.point.z));
		}
	}
	// This is cleared every step, hit or not, so each click is handled at most once.
	ClickDown = false;
	
	// Example: with PlayerToClickDistance 0.5 and speed 2 at 0.02 s steps, the player moves 0.04
	// per step and stops within 0.5 of the target. At a distance of exactly 0.5, neither walk nor
	// idle is set.
	if(Vector3.Distance(this.transform.position,ClickPosition) > PlayerToClickDistance && !InOneShotAnimation)
	{
		transform.position = Vector3.MoveTowards(transform.position,ClickPosition,PlayerMoveSpeed * Time.deltaTime);
		SetPlayerAnimationState(Player_Walk);
	}
	if(Vector3.Distance(this.transform.position,ClickPosition) < PlayerToClickDistance && !InOneShotAnimation)
	{
		SetPlayerAnimationState(Player_Idle);
	}
	// The checks below run in order and each can call SetPlayerAnimationState, so when several
	// fire in one step, the last one decides the animation and PlayerState.
	if(ToRideOnBoat)
	{
		if(Vector3.Distance(this.transform.position,Boat.position) < PlayerToBoatDistance)
		{
			SetPlayerAnimationState(Player_RideOnBoat);
		}
	}
	if(Rope != null)
	{
		if(ToPickState)
		{
			if(Vector3.Distance(this.transform.position,Rope.position) < PlayerToSomethinsPickDistance)
			{
				// Pick pins ClickPosition and starts WaitForPickAnimation; animation event 1 then
				// removes the rope.
				SetPlayerAnimationState(Player_Pick);
			}
		}
	}
	if(ToPickStoneState)
	{
		if(Vector3.Distance(this.transform.position,Stone.position) < PlayerToStoneDistance)
		{
			SetPlayerAnimationState(Player_Pick);
		}
	}
	if(ToPickFlowerState)
	{
		// Closeness is measured to the assigned Flower, not to the clicked object, using
		// PlayerToStoneDistance.
		if(Vector3.Distance(this.transform.position,Flower.position) < PlayerToStoneDistance)
		{
			SetPlayerAnimationState(Player_PickFlower);
		}
	}
	// The throw happens wherever the player stands; no distance to the bell is checked.
	if(ToThrowStoneState)
	{
		if(HaveStoneState)
		{
			SetPlayerAnimationState(Player_Throw);
		}
	}
	if(ForScare)
	{
		if(Vector3.Distance(this.transform.position,Snake.position) <= PlayerToSnakeDistance && !ScareOpen)
		{
			SetPlayerAnimationState(Player_Scare);
			snake.playerscare = true;
		}
		if(Vector3.Distance(this.transform.position,Snake.position) > PlayerToSnakeDistance && !ScareOpen)
		{
			snake.playerscare = false;
		}
	}
	// WaitPullPoleEnd clears this only once PullPOLE.mission2clean is true. Until then the pull is
	// asked for again every step, and each request starts another WaitPullPoleEnd.
	if(ToPullPoleState)
	{
		SetPlayerAnimationState(Player_Pull);
	}
	// Animation event 2 ends the two-hand pull, not a coroutine.
	if(ToPullBellState && !ToThrowStoneState)
	{
		SetPlayerAnimationState(Player_TwoHandPull);
	}
	if(RainState)
	{
		SetPlayerAnimationState(Player_WearHat);
	}
	if(NotRainState)
	{
		SetPlayerAnimationState(Player_PutDownHat);	
	}
	// While HaveFish is true and LakeInterAction.crouching is false, the crouch is asked for every
	// step, and each request starts another WaitFishAnimEnd.
	if(HaveFish && !LakeInterAction.crouching)
	{
		SetPlayerAnimationState(Player_Crouch);
	}
}
	
	/// <summary>
	/// Plays the named clip for the given state. Idle and walk clear InOneShotAnimation, and every
	/// other listed state sets it. All of those except throw, pull and ride also pin ClickPosition
	/// so the player stops. An unlisted code only updates PlayerState.
	/// </summary>
	private void SetPlayerAnimationState (int state)
	{
		switch(state)
		{
			case Player_Idle:
				animation.Play("idle");
				InOneShotAnimation = false;
				break;
			
			case Player_Walk:
				animation.Play("walk");
				InOneShotAnimation = false;
				break;
			
			case Player_Pick:
				animation.Play("pick");
				InOneShotAnimation = true;
				ClickPosition = transform.position;
				StartCoroutine(WaitForPickAnimation());
				break;
			
			case Player_Throw:
				InOneShotAnimation = true;
				animation.Play("throw");
				StartCoroutine(WaitForThrowAnimation());
				break;
			
			case Player_Pull:
				InOneShotAnimation = true;
				animation.Play("pull");
				StartCoroutine(WaitPullPoleEnd());
				break;
			
			case Player_RideOnBoat:
				InOneShotAnimation = true;		
				animation.Play("rideOnBoat");
				StartCoroutine(WaitRideOnBoat());
				break;
			
			case Player_Scare:
				InOneShotAnimation = true;
				ClickPosition = transform.position;
				animation.Play("scare");
				StartCoroutine(CloseScare());
				break;
			
			case Player_PickFlower:
				InOneShotAnimation = true;
				ClickPosition = transform.position;
				animation.Play("pickFlower");
				StartCoroutine(WaitForPickFlowerAnimation());
				break;
			
			case Player_WearHat:
				InOneShotAnimation = true;
				ClickPosition = transform.position;
				animation.Play("wearHat");
				StartCoroutine(PutOnOrDownHat());
				break;
			
			case Player_PutDownHat:
				InOneShotAnimation = true;				
				ClickPosition = transform.position;
				animation.Play("PutDownHat");
				StartCoroutine(PutOnOrDownHat());
				break;
			
			case Player_Crouch:
				InOneShotAnimation = true;
				ClickPosition = transform.position;
				animation.Play("crouch");
				StartCoroutine(WaitFishAnimEnd());
				break;
			
			case Player_TwoHandPull:
				InOneShotAnimation = true;
				ClickPosition = transform.position;
				animation.Play("TwoHandPull");
			break;
		}
		PlayerState = state;
	}
	
	IEnumerator WaitForPickAnimation()
	{
		// The wait uses the length of the assigned pickAnim clip, not of the clip played by name.
		yield return new WaitForSeconds(pickAnim.length);
		InOneShotAnimation = false;
	}
	
	IEnumerator WaitForThrowAnimation()
	{
		yield return new WaitForSeconds(ThrowAnim.length);
		
		// This repeats the release done by animation event 3, except that it leaves HaveStoneState
		// as it is.
		flystone.PlayerThrowStone = true;
		
		InOneShotAnimation = false;
			ToThrowStoneState = false;
			Stone.parent = null;
	}
	
	IEnumerator WaitForPickFlowerAnimation()
	{
		// A fixed 1.11 s wait, not a clip length.
		yield return new WaitForSeconds(1.11f);
		if(ToPickFlowerState)
		{
			Flower.position = LeftHand.position;
			Flower.parent = LeftHand;
		}
		InOneShotAnimation = false;
		ToPickFlowerState = false;
	}
	
	IEnumerator CloseScare()
	{
		yield return new WaitForSeconds(ScareAnim.length);
		ScareOpen = true;
		InOneShotAnimation = false;
		yield return new WaitForSeconds(1f);
		ScareOpen = false;
	}
	
	IEnumerator PutOnOrDownHat()
	{
		if(RainState)
		{
			yield return new WaitForSeconds(WearHat.length);
			InOneShotAnimation = false;
			RainState = false;
		}
		if(NotRainState)
		{
			yield return new WaitForSeconds(PutDownHat.length);
			InOneShotAnimation = false;
			NotRainState = false;
		}
	}
	
	IEnumerator WaitPullPoleEnd()
	{
		// Checks again after 0.1 s. If the pole task is not done, it ends without clearing
		// anything, and the next step's pull request starts a new check.
		yield return new WaitForSeconds(.1f);
		if(PullPOLE.mission2clean)
		{
			InOneShotAnimation = false;
			ToPullPoleState = false;
		}
		
	}
	
	IEnumerator WaitRideOnBoat()
	{
		// Makes the player a kinematic trigger with no gravity; nothing in this class turns these
		// settings back.
		collider.isTrigger = true;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		yield return new WaitForSeconds(RideOnBoat.length);
		
		ToRideOnBoat = false;
		InOneShotAnimation = false;
		SetPlayerAnimationState(Player_Idle);
		// The player is set to idle before GoONBoat.waitboatup is raised.
		GoONBoat.waitboatup = true;
	}
	
	IEnumerator WaitFishAnimEnd()
	{
		// Ends 0.2 s before the fish clip's length.
		yield return new WaitForSeconds(FishAnim.length - 0.2f);
		InOneShotAnimation = false;
	}
	
	/// <summary>
	/// Animation events call this with a code. Code 1 attaches the stone to the left hand or
	/// destroys the picked rope. Code 2 ends the two-hand bell pull. Code 3 releases the thrown
	/// stone.
	/// </summary>
	void ForAnimationEventUse(int AnimationEventState)
	{
		if(AnimationEventState == 1)//Pick Stone
		{
			if(ToPickStoneState)
			{
				Stone.position = LeftHand.position;
				Stone.parent = LeftHand;
				HaveStoneState = true;
				ToPickStoneState = false;
			}
			if(ToPickState)
			{
				Destroy(Rope.gameObject);
				// Once Rope is null, the pick check in FixedUpdate stops firing for that rope.
				Rope = null;
			}
		}
		if(AnimationEventState == 2)//Two hand pull the Bell
		{
			ToPullBellState = false;
			SetPlayerAnimationState(Player_Idle);
		}
		if(AnimationEventState == 3)//Throw Stone(3)
		{
			ToThrowStoneState = false;
			
			flystone.PlayerThrowStone = true;
			
			InOneShotAnimation = false;
			ToThrowStoneState = false;
			HaveStoneState = false;
			Stone.parent = null;
		}
	}
}
