/*
 * Medicine pickup. Once the sickle is done, the player entering marks the item picked, clears
 * TargetObjectPickingUp and adds to the static MedicineCount. When that flag is raised again while
 * the player is inside, the item is deactivated.
 */
using UnityEngine;

public class pickUp : MonoBehaviour {
	public GameObject Player;
	public GameObject thisObject;
	public static bool _pickUpState = false;
	public static int MedicineCount = 0;
	bool _picked = false;

	void Start () {

	}

	void Update () {
		print(MedicineCount);
		if(PlayerAnimationControll.TargetObjectPickingUp == true && _picked == true && CutAndGetMedicine.GetSickleComplete == true)
		{
			thisObject.active = false;
		}
	}

	void OnMouseDown()
	{

	}
 
	void OnTriggerEnter(Collider playerCollid)
	{
		if (CutAndGetMedicine.GetSickleComplete == true && playerCollid.tag == "Player")
		{
			_pickUpState = true;
            	_picked = true;
            	PlayerAnimationControll.TargetObjectPickingUp = false;
            	// The count rises on every qualifying entry, so leaving and re-entering before
            	// pickup counts the same item twice.
            	MedicineCount++;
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
