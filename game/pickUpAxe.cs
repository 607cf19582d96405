/*
 * Axe pickup. A click makes the collider a trigger. The player entering sets the state, marks the
 * axe picked and clears TargetObjectPickingUp. When that flag is raised again while the player is
 * inside, the axe is deactivated and _AxeHasBeenPicked is set.
 */
using UnityEngine;

public class pickUpAxe : MonoBehaviour {
	public GameObject Player;
	public GameObject thisObject;
	public static bool _pickUpAxeState = false;
	public static bool _AxeHasBeenPicked = false;
	bool _picked = false;
	bool _clickObject = false;

	void Start () {

	}

	void Update () {

		if(PlayerAnimationControll.TargetObjectPickingUp == true && _picked == true)
		{
			thisObject.active = false;
            		_AxeHasBeenPicked = true;
        	}

		if(!thisObject.active && _picked == false)
			_pickUpAxeState = false;
	}

	void OnMouseDown()
	{
		// As a trigger, the collider reports the player walking in through OnTriggerEnter instead
		// of a collision.
		collider.isTrigger = true;
	}
 
	void OnTriggerEnter(Collider playerCollid)
	{
		if (playerCollid.tag == "Player")
		{
			_pickUpAxeState = true;
            		_picked = true;
            		PlayerAnimationControll.TargetObjectPickingUp = false;
            		print("inpick");
		}
	}

	/// <summary>
	/// Leaving drops _picked, so a later raise of the flag does nothing until the player re-enters.
	/// </summary>
	void OnTriggerExit(Collider playerExit)
	{
		if (playerExit.tag == "Player")
		{
			_pickUpAxeState = false;
			_picked = false;
		}
	}
}
