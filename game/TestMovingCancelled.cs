/*
 * Moves the player along a NavMesh2D smoothed path. A left click on a collider tagged hahaha or Tp
 * plans a path to the clicked point, and each frame the object steps toward the first remaining
 * point and drops that point on arrival. TeleportTrigger calls DetectChangePos to replan toward
 * TeleportTrigger.TargetPos after a teleport, and this class reopens teleports three seconds after
 * CloseTp is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class TestMovingCancelled : MonoBehaviour {
	public Camera CurrentUseCamera;
	public Transform PlayerControll;
	public float Speed;
	public float Distance;
	private Transform TeleportPoint;
	private bool ToTeleport;
	private bool WaitForTp;
	List<Vector2> pathPoint;
	public static bool MakeLine;
	// Use this for initialization
	void Start () {

	}
	
	void Update () {
//		Mouse
		if(Input.GetMouseButtonDown (0)) {
			RaycastHit2D hit;
			// A zero direction turns the raycast into a point query that only hits a collider
			// under the cursor.
			hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);			
			if (hit.collider != null && hit.collider.tag == "hahaha") {
				pathPoint = NavMesh2D.GetSmoothedPath (new Vector2 (transform.position.x, transform.position.y), new Vector2 (hit.point.x, hit.point.y));
				}
			if(hit.collider != null && hit.collider.tag == "Tp"){
				pathPoint = NavMesh2D.GetSmoothedPath (new Vector2 (transform.position.x, transform.position.y), new Vector2 (hit.point.x, hit.point.y));
			}
		}
		// pathPoint stays null until the first click or teleport replan.
		if (pathPoint != null && pathPoint.Count != 0) {


			// move...
			transform.position = Vector2.MoveTowards (transform.position, pathPoint[0], Speed * Time.deltaTime);


			// dispatch...
			if(Vector2.Distance(transform.position, pathPoint[0]) < 0.01f
			) {
				// MoveTowards never overshoots, so the point is reached exactly; Speed 3 at a
				// deltaTime of 0.02 covers 0.06 per frame.
				pathPoint.RemoveAt (0);





			}
		}

		// One timer at a time: WaitForTp holds until it has reopened teleports.
		if (TeleportTrigger.CloseTp == true && WaitForTp == false) {
			WaitForTp = true;
			StartCoroutine (TpWaitTime());
		}
	}

	/// <summary>
	/// The wait uses scaled time, so it lasts longer in real time when Time.timeScale is lowered.
	/// </summary>
	IEnumerator TpWaitTime(){
		yield return new WaitForSeconds (3);
				TeleportTrigger.CloseTp = false;
				WaitForTp = false;
	}

	public void SetPlayerAnimationState(int state){
		if(state == 1)
			animation.Play("idle");
	}
	public void DetectChangePos(){
		pathPoint = NavMesh2D.GetSmoothedPath (new Vector2 (transform.position.x, transform.position.y), TeleportTrigger.TargetPos);
	}
}
