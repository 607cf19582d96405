/*
 * Sickle pickup. A click makes the collider a trigger. The player entering sets _pickUpSickleState
 * and _picked and clears TargetObjectPickingUp. When that flag is raised again while the player is
 * inside, the sickle is deactivated.
 */
using UnityEngine;

public class pickUpsickle : MonoBehaviour {
	public GameObject Player;
	public GameObject thisObject;
	public static bool _pickUpSickleState = false;
	public static int sickleCollection = 0;
	bool _picked = false;
	bool _clickObject = false;

	void Start () {
		
	}
	
	void Update () {
	
		if(PlayerAnimationControll.TargetObjectPickingUp == true && _picked == true)
		{
			thisObject.active = false;
			// This counts once per Update where both flags hold, not once per pickup. If
			// thisObject is this script's own object, deactivation stops Update after one
			// increment.
			sickleCollection++;
		}
	}


	void OnMouseDown()
	{
		collider.isTrigger = true;

	}

	void OnTriggerEnter(Collider playerCollid)
	{
		if (playerCollid.tag == "Player")
		{
			_pickUpSickleState = true;
			_picked = true;
			PlayerAnimationControll.TargetObjectPickingUp = false;
			print("inpick");
		}
	}
	
	void OnTriggerExit(Collider playerExit)
	{
		if (playerExit.tag == "Player")
		{
			_pickUpSickleState = false;
			_picked = false;
		}
	}
}
