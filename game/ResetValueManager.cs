/*
 * Resets static puzzle flags of several scripts while a level is loading, because static fields
 * keep their values across scene loads. Update polls Application.isLoadingLevel every frame and
 * prints a message on each frame it resets.
 */
using UnityEngine;

public class ResetValueManager : MonoBehaviour {
		
		
		
	void Start () {
	}
	
	void Update () {
	
		if(Application.isLoadingLevel){
			catchthisstone.checkstone = false;
			flystone.flystone1 = false;
			flystone.PlayerThrowStone = false;
			PullPOLE.mission2clean = false;
			PullPOLE.rope1 = false;
			PullPOLE.rope2 = false;
			PullPOLE.OnPullRope = false;
			GoONBoat._BoatingState  = false;
			BoatMoving.canMove = false;
			bellring._CanPullBoat = false;
			PlayerAnimationControll.StoneHasBeenThrow = false;
			print ("now load");
		}
	}
}
