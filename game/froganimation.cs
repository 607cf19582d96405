/*
 * When the player enters the trigger, the frog plays its animation and voice, then the jump
 * coroutine destroys it after frogjump's length.
 */
using UnityEngine;
using System.Collections;

public class froganimation : MonoBehaviour {

	bool froganimationNew;

	bool DestroyFrog;

	public AudioClip FrogVoice;
	public AnimationClip frogjump;




	// Use this for initialization
	void Start () {

	}

	void Awake()
	{
		froganimationNew = false;

		DestroyFrog = false;
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {

			animation.Play ();

			audio.PlayOneShot(FrogVoice);

			// Repeat entries start extra coroutines, but the first one to finish destroys the
			// object, which stops the rest.
			StartCoroutine("jump");
				}
	}

	IEnumerator jump()
	{
		yield return new WaitForSeconds(frogjump.length);
		Destroy (gameObject);		
	}

}
