using UnityEngine;

public class CutAndGetMedicine : MonoBehaviour {
	public static bool GetSickleComplete;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Both sickles must be collected; the flag is never cleared here.
		if(pickUpsickle.sickleCollection == 2)
		{
			GetSickleComplete = true;
		}
	}
}
