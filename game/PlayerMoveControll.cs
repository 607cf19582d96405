/*
 * Click-to-walk driven by Animator parameters. A left click on ground sets a private target, the
 * transform moves toward it at 2 units per second, and SetToWalk stays true while the player is
 * more than 0.1 away. Pressing A sets SetToPick and copies the animator's ColliderHeight value
 * into the capsule height at that moment only.
 */
using UnityEngine;

public class PlayerMoveControll : MonoBehaviour {
	
	public Camera SetCurrentCam;
	public Animator PlayerAnimator;
	
	private Vector3 ClickPosition;
	private CapsuleCollider col;
		
	

	void Start () {
	ClickPosition = transform.position;
	col = GetComponent<CapsuleCollider>();

	}
	
	void Update () {
		Ray ray = SetCurrentCam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(Input.GetMouseButtonDown(0)){	
			if(Physics.Raycast(ray,out hit)){		
				if(hit.collider.tag == "ground"){
					ClickPosition = hit.point;				
				}					
			}		
		}
		
		if(Vector3.Distance(transform.position , ClickPosition) > 0.1f){
				transform.position = Vector3.MoveTowards(transform.position, ClickPosition, 2 * Time.deltaTime);
				PlayerAnimator.SetBool("SetToWalk", true);
			}
			
		// At exactly 0.1 neither branch runs, so SetToWalk keeps its last value.
		if(Vector3.Distance(transform.position, ClickPosition) < 0.1f){
				PlayerAnimator.SetBool("SetToWalk", false);

			}
		
		
		if(Input.GetKeyDown(KeyCode.A)){
			PlayerAnimator.SetBool("SetToPick", true);	
			
			col.height = PlayerAnimator.GetFloat("ColliderHeight");
			
		}
			
	}
	
}
