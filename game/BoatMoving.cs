/*
 * Steers a boat toward a clicked point on the lake while GoONBoat._BoatingState is true. It
 * exposes StopMoving so other scripts can tell when the boat has arrived. Touching "ground" resets
 * the goal to the current position, which halts the boat there.
 */
using UnityEngine;

public class BoatMoving : MonoBehaviour {
	public static bool canMove;
	public static bool StopMoving;
	private Vector3 end;
	public Transform boat;
	public Transform bridge;
	public float Speed;
	
	public GameObject plane;
	// Use this for initialization
	void Start () {
		StopMoving = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(GoONBoat._BoatingState == true)
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only a click whose ray hits an object tagged "lake" sets a new goal.
			if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
			{
				if(hit.collider.tag == "lake")
				{
					canMove = true ;
					end = hit.point ;
				}
			}
		}
		
		if(canMove == true)
		{
			boat.position = Vector3.MoveTowards(boat.position,end,Speed * Time.deltaTime);
			StopMoving = false;
			plane.collider.isTrigger = true;
		}
		// Within 0.05 units counts as arrived; canMove stays true, so MoveTowards keeps holding
		// the boat at end.
		if(Vector3.Distance(boat.position,end) <= 0.05f)
		{
			StopMoving = true;
		}
	}
	
	void OnTriggerEnter(Collider ground)
	{
		if(ground.transform.tag == "ground")
		{
			end = transform.position;
		}
	}
	
	void OnTriggerStay(Collider ground)
	{
		if(ground.transform.tag == "ground")
		{
			end = transform.position;
		}
	}
}
