/*
 * When destroyed, increments TestMove's static ropeTaken counter.
 */
using UnityEngine;

public class PickUpObject1 : MonoBehaviour {
	
	public static bool PickSomething;
	
	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	
	void OnMouseDown()
	{

	}
	
	void OnDestroy(){
		TestMove.ropeTaken++;
	}
}
