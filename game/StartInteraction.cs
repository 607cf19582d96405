/*
 * Calls interaction.Interaction1 on each frame the A key goes down.
 */
using UnityEngine;

public class StartInteraction : MonoBehaviour {
	
	
	
	
	void Start () {
		
		
	}
	
	
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.A)){
			interaction.Interaction1();
		}
	}
}
