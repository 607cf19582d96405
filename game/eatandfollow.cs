/*
 * A click plays a sheep sound and sets the static eating flag. From then on this object follows
 * the hand and sheep2 eases toward it, until the static del flag destroys it.
 */
using UnityEngine;

public class eatandfollow : MonoBehaviour {
	public GameObject sheep2;
	public static bool eating = false;
	bool inHand = false;
	public static bool del = false;

	public AudioClip whatthesheepsay2;

	public Transform hand;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (eating) {
			// The factor is 0.5 × deltaTime, so at 60 fps the sheep closes about 0.8% of the
			// remaining gap each frame.
			sheep2.transform.position = Vector3.Lerp (sheep2.transform.position, transform.position, 0.5f*Time.deltaTime);		
		}

		if (eating) {
			transform.position = hand.position;
			inHand = true;		
				}		




		if (del) {
			Destroy (gameObject);		
				}
	
	}

	void OnMouseDown()
	{
		eating = true;
		audio.PlayOneShot (whatthesheepsay2);
	}
}
