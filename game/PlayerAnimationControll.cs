/*
 * Picks the player's legacy animation every physics step from static flags that other scripts set,
 * then clears its own busy flags through handler methods that take a code number (3 to 9) and act
 * only on their own number. FixedUpdate runs its checks in a fixed order, so a later check that
 * matches overrides an earlier one in the same step. SetPlayerState plays the clip, pins
 * PlayerMove.ClickPosition to the player for the action states, and raises the matching busy flag.
 * While a busy flag is up, the other action checks cannot fire. The public static flags are also
 * read or written by PlayerMove, PullPOLE and ResetValueManager.
 */
using UnityEngine;

public class PlayerAnimationControll : MonoBehaviour {
	
	private const int Player_Idle= 0;
	private const int Player_Walk = 1;
	private const int Player_Pick = 2;
	private const int Player_Throw = 3;
	private const int Player_Pull = 4;
	private const int Player_Chop = 5;
	private const int Player_TwoHandPull = 6;
	/// <summary>
	/// Last value passed to SetPlayerState; here it is only printed.
	/// </summary>
	private int PlayerState;
	/// <summary>
	/// Distance to the click target below which idle is chosen.
	/// </summary>
	public float	SettingMinimumDistance;
	public float	SettingMinimumTreeToPlayerDistance;
	public GameObject	TreeGameObject;
	static public bool	TargetObjectPickingUp;
	static public bool	StoneHasBeenThrow;
	static public bool	StoneThrowState;
	static public bool	PickAnimationState;
	static public bool	PullAnimationState;
	static public bool	ChopTreeAnimationState;
	static public bool	TwoHandPullAnimationState;
	/// <summary>
	/// Set by every action state and cleared by idle and walk; while it is true, PlayerMove does
	/// not turn the player toward clicks.
	/// </summary>
	static public bool	InAnimationState;
	
	void Start () {
		SetPlayerState(Player_Idle);
	}
	
	void Update () {
		print(PlayerState);
	}
	
	void FixedUpdate () {
		// Walk needs a target not yet reached and no pick, pull or chop in progress; a stone throw
		// only blocks walking until StoneHasBeenThrow is set.
		if(transform.position != PlayerMove.ClickPosition && !pickUp._pickUpState && !catchthisstone.pickUpStone){
			if(!flystone.flystone1 || StoneHasBeenThrow){
				if(!PullPOLE.OnPullRope && !pickUpsickle._pickUpSickleState && !pickUpAxe._pickUpAxeState && !ChopTreeAnimationState && !TwoHandPullAnimationState ){
					SetPlayerState(Player_Walk);
				}
			}
		}
		// Runs after the walk check, so it wins when both hold: with SettingMinimumDistance 0.5
		// and the player 0.3 away, walk is set and then replaced by idle in the same step.
		if(Vector3.Distance(transform.position,PlayerMove.ClickPosition) < SettingMinimumDistance && !pickUp._pickUpState && !catchthisstone.pickUpStone){
			if(!flystone.flystone1 || StoneHasBeenThrow){
				if(!PullPOLE.OnPullRope && !pickUpsickle._pickUpSickleState && !pickUpAxe._pickUpAxeState && !ChopTreeAnimationState && !TwoHandPullAnimationState ){
					SetPlayerState(Player_Idle);
				}
			}
		}
		// Boating forces idle here, but the action checks below can still override it.
		if(GoONBoat._BoatingState == true){
			SetPlayerState(Player_Idle);
		}
		// Pick starts when any pick-up source flag is set, unless another action's busy flag is
		// up.
		if(pickUp._pickUpState || catchthisstone.pickUpStone || pickUpsickle._pickUpSickleState || pickUpAxe._pickUpAxeState ){
			if(!StoneThrowState && !PullAnimationState && !ChopTreeAnimationState && !TwoHandPullAnimationState ){
				SetPlayerState(Player_Pick);
			}
		}
		if(flystone.flystone1 &&  !StoneHasBeenThrow && !PickAnimationState && !PullAnimationState && !ChopTreeAnimationState && !TwoHandPullAnimationState )
		{
			SetPlayerState(Player_Throw);
		}
		if(PullPOLE.OnPullRope && !PickAnimationState && !ChopTreeAnimationState &&  !TwoHandPullAnimationState && !StoneThrowState)
		{
			SetPlayerState(Player_Pull);
		}
		// Chop needs the tree within range and at most 5 chops counted, and TreeGameObject must be
		// assigned whenever GotoChopTree can be true.
		if(CutTreeDown.GotoChopTree && Vector3.Distance(transform.position,TreeGameObject.transform.position) < SettingMinimumTreeToPlayerDistance && CutTreeDown.CutDownTreeCount <= 5){
			if(! PickAnimationState && ! PullAnimationState && !StoneThrowState && !TwoHandPullAnimationState ){
				SetPlayerState(Player_Chop);
			}
		}
		// Checked last, so the two-hand pull overrides any earlier choice made in this step.
		if(bellring.PullBell && !PickAnimationState && !PullAnimationState && !StoneThrowState && !ChopTreeAnimationState  ){
			SetPlayerState(Player_TwoHandPull);
		}
	}
	
	/// <summary>
	/// For every state except walk, this pins ClickPosition to the player so PlayerMove stops
	/// moving it. Idle and walk clear InAnimationState, and each action state sets it along with
	/// its own busy flag.
	/// </summary>
	private void SetPlayerState(int state) {
		switch(state) {
			case Player_Idle :
					PlayerMove.ClickPosition = transform.position;
					InAnimationState = false;
					if(GoONBoat._BoatingState){
			PlayerMove.ClickPosition = transform.position;
			}
					animation.Play("idle");
			break;
			case Player_Walk:
					InAnimationState = false;
					// In walk, the target is pinned only while boating, which leaves PlayerMove no
					// distance to cover on the boat.
					if (GoONBoat._BoatingState){
            PlayerMove.ClickPosition = transform.position;
        }
					animation.Play("walk");
			break;
			case Player_Pick:
					PlayerMove.ClickPosition = transform.position;
					PickAnimationState = true;
					InAnimationState = true;
					animation.Play("pick");
			break;
			case Player_Throw:
					PlayerMove.ClickPosition = transform.position;
					StoneThrowState = true;
					InAnimationState = true;
					animation.Play("throw");
			break;
			case Player_Pull:
					PlayerMove.ClickPosition = transform.position;
					PullAnimationState = true;
					InAnimationState = true;
					animation.Play("pull");
			break;
			case Player_Chop:
					PlayerMove.ClickPosition = transform.position;
					ChopTreeAnimationState = true;
					InAnimationState = true;
					animation.Play("chop");
			break;
			case Player_TwoHandPull:
					PlayerMove.ClickPosition = transform.position;
					TwoHandPullAnimationState = true;
					InAnimationState = true;
					animation.Play("TwoPull");
			break;
				
		}
		// An unknown number plays no clip but is still stored.
		PlayerState = state;
	}
	
	/// <summary>
	/// Code 3 ends a pick: it clears every pick source flag and PickAnimationState and raises
	/// TargetObjectPickingUp. InAnimationState stays true until idle or walk is chosen.
	/// </summary>
	void pickFinish(int pickFin){
		if (pickFin == 3){
				pickUp._pickUpState = false;	
				catchthisstone.pickUpStone = false;
				pickUpAxe._pickUpAxeState = false;
				pickUpsickle._pickUpSickleState = false;
				PickAnimationState = false;
				TargetObjectPickingUp = true;
				}
	}
	
	/// <summary>
	/// Code 4 tells flystone the stone leaves the hand; code 5 later ends the throw.
	/// </summary>
	void WhenThrowStone(int throwStone){
		if (throwStone == 4){
			flystone.PlayerThrowStone = true;
		}
	}
	
	/// <summary>
	/// Code 5 sets StoneHasBeenThrow, which lets walk and idle be chosen again while the stone is
	/// still flying.
	/// </summary>
	void WhenThrowStoneFinish(int throwStoneFinish){
			if (throwStoneFinish == 5){
				StoneHasBeenThrow = true;
				StoneThrowState = false;
			}
	}
	
	void WhenPullSomethingFinish(int PullFinish){
		if (PullFinish == 6){
			PullAnimationState = false;
			PullPOLE.mission2clean = true;
		}
	}
	
	/// <summary>
	/// Each code 7 counts one chop.
	/// </summary>
	void ChopTheTree(int WhenChop){
		if (WhenChop == 7){
			CutTreeDown.CutDownTreeCount ++;
		}
	}
	
	/// <summary>
	/// Code 8 ends chopping only once the count reaches 5. At count 3 the busy flag stays up and
	/// the chop continues; at count 5 both flags clear.
	/// </summary>
	void ChopTheTreeEnd (int ChopEnd){
		if (ChopEnd == 8 && CutTreeDown.CutDownTreeCount >=5){
			ChopTreeAnimationState = false;
			CutTreeDown.GotoChopTree = false;
		}	
	}
	
	/// <summary>
	/// Code 9 ends the two-hand pull and clears the bell flag that started it.
	/// </summary>
	void PullTheBell (int PullBellEnd){
		if (PullBellEnd == 9){
			TwoHandPullAnimationState = false;
			bellring.PullBell = false;
		}
	}
}
