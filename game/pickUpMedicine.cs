/*
 * Works like pickUp without a count. Any player entry marks the item picked and clears
 * TargetObjectPickingUp, but the item is deactivated only once the sickle is also done.
 */
using UnityEngine;

public class pickUpMedicine : MonoBehaviour {
	public GameObject Player;
	public GameObject thisObject;
	public static bool _pickUpState = false;
	bool _picked = false;

	void Start () {

	}

	void Update () {
		if(PlayerAnimationControll.TargetObjectPickingUp == true && _picked == true && CutAndGetMedicine.GetSickleComplete == true)
		{
			thisObject.active = false;
		}

		// _pickUpState drops once the object is inactive, as well as on exit.
		if(!thisObject.active)
			_pickUpState = false;
	}

	void OnMouseDown()
	{

	}
 
	void OnTriggerEnter(Collider playerCollid)
	{
		// Entry does not check GetSickleComplete, so _pickUpState is raised even before the sickle
		// is done.
		if (playerCollid.tag == "Player")
		{
			_pickUpState = true;
            	_picked = true;
            	PlayerAnimationControll.TargetObjectPickingUp = false;
            	print("inpick");
		}
	}

	void OnTriggerExit(Collider playerExit)
	{
		if (playerExit.tag == "Player")
		{
			_pickUpState = false;
			_picked = false;
		}
	}
}
