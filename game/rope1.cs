/*
 * A click arms the rope. Once the player is within SettingRopeToPlayerDis, it sets PullPOLE.rope1
 * or rope2 by ropenumber and destroys itself. Other ropenumber values never react.
 */
using UnityEngine;

public class rope1 : MonoBehaviour {

	public float ropenumber;

	public Transform PlayerTransform;
	public float SettingRopeToPlayerDis;
	bool pickRope;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (pickRope == true) 
		{
			// Both checks repeat every frame after the click until the player comes close enough.
			if (ropenumber == 1 && Vector3.Distance (transform.position, PlayerTransform.position) < SettingRopeToPlayerDis) 
			{
				PullPOLE.rope1 = true;
				Destroy (gameObject);
			}
			if (ropenumber == 2 && Vector3.Distance (transform.position, PlayerTransform.position) < SettingRopeToPlayerDis) 
			{
				PullPOLE.rope2 = true;
				Destroy (gameObject);
			}
		}

	}

	void OnMouseDown()
	{
		pickRope = true;
	}
}
