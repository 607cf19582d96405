/*
 * When the player enters the trigger, sets the shared PickSomething flag and, after the pick
 * animation's length, disables collider and renderer, counting rope-tagged pickups; once the
 * collider is off, Update deactivates the object after a second.
 */
using UnityEngine;
using System.Collections;

public class PickUpObject : MonoBehaviour {
	
	public static bool PickSomething;
	public static int ropeTaken;
	public AnimationClip pickAnimation;
	
	// Use this for initialization
	void Awake () {
		// Statics outlive scene loads, so they are reset on Awake.
		PickSomething = false;
		ropeTaken = 0;
	}
	
	void Start () {
	
	}
	
	void Update () {
		if(!collider.enabled){
			PickSomething = false;
			StartCoroutine(DestroyObject(1f));
			
		}
	}
	
	void OnTriggerEnter (Collider Player){
		if(Player.tag == "Player"){
			PickSomething = true;
			StartCoroutine(PickUpFinishAndDeactive());
		}
		if(collider.tag == "sickle" && PickSomething){

		}
	}
	
	void OnTriggerExit (Collider Player){
		if(Player.tag == "Player"){
			PickSomething = false;
		}
	}
	
	IEnumerator PickUpFinishAndDeactive(){
		yield return new WaitForSeconds(pickAnimation.length);
		collider.enabled = false;
		gameObject.renderer.enabled = false;
		if(collider.tag == "rope"){
			ropeTaken++;
		}
	}
	
	IEnumerator DestroyObject(float sec){
		yield return new WaitForSeconds(sec);
		gameObject.SetActive( false );
	}
}
