using UnityEngine;

public class Set60Fps : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// This setting is global, so it still applies after scene loads.
		Application.targetFrameRate = 60;		
	}
}
