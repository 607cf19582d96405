/*
 * Sets the static _CanOnBoat when a collider tagged Player touches this object; nothing here
 * clears it.
 */
using UnityEngine;

public class PlayerOnBridge : MonoBehaviour {

	public static bool _CanOnBoat;
	
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision Player){
		if(Player.transform.tag == "Player"){
			_CanOnBoat = true;	
			print ("Can on boat");
		}
	}
}
