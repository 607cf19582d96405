/*
 * Teleports a Player-tagged collider standing in this trigger to Target or to a random RandomDoor,
 * and stores the spot in the shared static TargetPos so TestMovingCancelled can plan its path
 * there. After any teleport, the static CloseTp blocks every trigger until TestMovingCancelled
 * clears it three seconds later. This trigger also clears its own thisTriggerOpen, which this
 * class never sets back, so each trigger fires once.
 */
using UnityEngine;

public class TeleportTrigger : MonoBehaviour {
	public Transform PlayerController;
	public Transform Target;
	public GameObject[] RandomDoor;// 隨機傳送之目的地物件
	static public bool CloseTp;//false為可以傳送 //true為無法傳送
	static public Vector2 TargetPos;//用來獲得角色目的地之位置，丟給尋路腳本用的
	public bool IsRandom;
	public bool thisTriggerOpen;
	private int AfterRandomObject;
	private Transform ChildFixPos;

	void Awake () {
		CloseTp = false;
	}

	void Start () {

	}	

	void Update () {
	}

	void OnTriggerStay2D(Collider2D Player) {
		if(Player.tag == "Player") {
			if (CloseTp == false && thisTriggerOpen == true) {
				if (IsRandom == true) {
					//判斷式成立時 ： 亂數從傳送目的地群組中進行挑選///Random.range ：從0開始
					AfterRandomObject = Random.Range (0, RandomDoor.Length);
					// Integer Random.Range leaves out its max, so the index runs from 0 to
					// RandomDoor.Length - 1 and the array needs at least one entry. The player's z
					// is kept.
					PlayerController.position = new Vector3 (RandomDoor [AfterRandomObject].transform.position.x, RandomDoor [AfterRandomObject].transform.position.y, PlayerController.position.z);
					TargetPos = new Vector2 (RandomDoor [AfterRandomObject].transform.position.x, RandomDoor [AfterRandomObject].transform.position.y);
				}
				if (IsRandom == false) {
					// Assigning a Vector2 to the position sets the player's z to 0.
					PlayerController.position = new Vector2 (Target.position.x, Target.position.y);
					TargetPos = new Vector2 (Target.position.x, Target.position.y);
				}
				// The replan reads TargetPos, so TargetPos has to be set before this call.
				PlayerController.gameObject.GetComponent<TestMovingCancelled>().DetectChangePos ();
				PlayerController.gameObject.GetComponent<TestMovingCancelled>().SetPlayerAnimationState (1);
				thisTriggerOpen = false;
				CloseTp = true;
			}
		}
	}
}
