/*
 * Moves the rabbit to Hide when the player enters this trigger and back to Here when the player
 * leaves. Each event stops the running RabbitMove by name before starting a new one, so only one
 * movement is active at a time. Clicking this object sets the time scale to 0.
 */
using UnityEngine;
using System.Collections;

public class StoneCollider : MonoBehaviour {
	
	
	public Transform rabbit;
	public Transform HelloHead;
	
	public Transform Hide;			// rabbit moving position
	public Transform Here;
	
	
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) {
			
			Debug.Log("player enter");
			
			// Stopping by string works here because RabbitMove is always started by string.
			StopCoroutine("RabbitMove");
			
			StartCoroutine("RabbitMove",Hide.position);
			
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.CompareTag("Player")) {
			
			Debug.Log("player exit");
			
			StopCoroutine("RabbitMove");
			
			StartCoroutine("RabbitMove",Here.position);
						
		
		}
	}
	
	/// <summary>
	/// Each pass covers 10 × fixedDeltaTime of the remaining gap, 0.2 at 0.02 s, and snaps to the
	/// target within 0.01. WaitForSeconds uses scaled time, so after a click sets timeScale to 0
	/// the rabbit stops moving.
	/// </summary>
	IEnumerator RabbitMove(Vector3 target){
		while (true) {	
		rabbit.position = Vector3.Lerp(rabbit.position,target,10f*Time.fixedDeltaTime);
		if(Vector3.Distance(rabbit.position,target)<0.01f)
		{
			rabbit.position = target ;
			yield break;
		}
		yield return new WaitForSeconds(Time.fixedDeltaTime);
		
		}
	}	
	
	void OnMouseDown() {
        Time.timeScale = 0f;
		
	}
}
