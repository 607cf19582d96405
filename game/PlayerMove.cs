/*
 * Moves the player toward a clicked point and shares that point as the static ClickPosition, which
 * the animation controller also overwrites. A left click raycasts from the main camera. Depending
 * on the tag of the collider hit, the player turns to face the point, the target moves, or a
 * pending chop order is cancelled. Each frame the player then steps toward the target, unless a
 * pick, pull or chop is in progress or a stone throw is not yet finished. Boating turns the body
 * into a kinematic trigger without gravity.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

	public 	float PlayerMoveSpeed;
	public 	Transform	PlayerTransform;
	

	
	/// <summary>
	/// The animation controller sets this to the player's own position to stop walking.
	/// </summary>
	public static Vector3 	ClickPosition;
	
	void Start () {
		ClickPosition = PlayerTransform.position;
	}
	
	void Update () {
			
			if(Input.GetButtonDown("Fire1")) {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit)){
				
				// Ground and medicine clicks set a new target and cancel a pending chop unless one
				// is already running; the player turns only while no action clip runs.
				if(hit.collider.tag == "ground"){
					if(PlayerAnimationControll.InAnimationState == false){
					PlayerTransform.LookAt(new Vector3(hit.point.x, PlayerTransform.position.y, hit.point.z));
					}
					if(PlayerAnimationControll.ChopTreeAnimationState == false){
						CutTreeDown.GotoChopTree = false;
					}
					
					ClickPosition = hit.point;
				}
				// Bell clicks only turn the player; the target stays where it was.
				if(hit.collider.tag == "bell" && PlayerAnimationControll.InAnimationState == false){
					PlayerTransform.LookAt(new Vector3(hit.point.x, PlayerTransform.position.y, hit.point.z));
				}	
				if(hit.collider.tag == "medicine"){
					if(PlayerAnimationControll.InAnimationState == false){
						PlayerTransform.LookAt(new Vector3(hit.point.x, PlayerTransform.position.y, hit.point.z));
					}
					
					if(PlayerAnimationControll.ChopTreeAnimationState == false){
						CutTreeDown.GotoChopTree = false;
					}
					ClickPosition = hit.point;
				}
				// Pole clicks keep the current target but always cancel the chop order.
				if(hit.collider.tag == "pole"){
					if(PlayerAnimationControll.InAnimationState == false){
					PlayerTransform.LookAt(new Vector3(hit.point.x, PlayerTransform.position.y, hit.point.z));
					}
					CutTreeDown.GotoChopTree = false;
				}
				// Tree clicks set the target but keep any chop order.
				if(hit.collider.tag == "tree"){
					if(PlayerAnimationControll.InAnimationState == false ){
						PlayerTransform.LookAt(new Vector3(hit.point.x, PlayerTransform.position.y, hit.point.z));
					}
					ClickPosition = hit.point;
				}
		}
		}
			
			if(PlayerTransform.position != ClickPosition && !pickUp._pickUpState &&  !catchthisstone.pickUpStone &&  !PullPOLE.OnPullRope && !pickUpsickle._pickUpSickleState && ! pickUpAxe._pickUpAxeState && ! PlayerAnimationControll.ChopTreeAnimationState ){
					if(!flystone.flystone1 || PlayerAnimationControll.StoneHasBeenThrow ){
						// MoveTowards never overshoots: at speed 3 and a 0.02 s frame, each step
						// covers at most 0.06 units.
						PlayerTransform.position =	Vector3.MoveTowards(PlayerTransform.position, ClickPosition, PlayerMoveSpeed * Time.deltaTime);
					}
					}
			// Copying y keeps the target at the player's height, so the inequality above can
			// become false once x and z match.
			ClickPosition.y = PlayerTransform.position.y;
			
			if(GoONBoat._BoatingState){
                    PlayerTransform.collider.isTrigger = true;
                    PlayerTransform.rigidbody.useGravity = false;
                    PlayerTransform.rigidbody.isKinematic = true;
            }
            if(GoONBoat._BoatingState == false){
                    PlayerTransform.collider.isTrigger = false;
                    PlayerTransform.rigidbody.useGravity = true;
					PlayerTransform.rigidbody.isKinematic = false;
            }
	}
}
