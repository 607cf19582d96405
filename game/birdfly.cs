/*
 * A click spawns one eagle with a sound. The static eagleamount caps live eagles at one, and
 * birdflydistance resets it to zero when the eagle reaches its end point.
 */
using UnityEngine;

public class birdfly : MonoBehaviour {

	public GameObject eagle;
	public Transform eaglefin;
	public AudioClip eagle_near_sound;
	bool yesyoucanfly;
	public static int eagleamount;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		if (yesyoucanfly && eagleamount < 1) {
			Instantiate (eagle, transform.position, Quaternion.Euler (90, -180, 0));
			audio.PlayOneShot (eagle_near_sound);
			eagleamount++;
		}
				
		// This clears the request once an eagle exists, so a click made while one is flying is
		// dropped, not queued.
		if (eagleamount >= 1) {
			yesyoucanfly = false;
				}
	}

	void Awake()
	{
		yesyoucanfly = false;
		eagleamount = 0;
	}

	void OnMouseDown()
	{
		yesyoucanfly = true;
	}
}
