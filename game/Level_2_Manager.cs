/*
 * Plays a falling-rock clip again and again. After each start it waits a random time between the
 * clip's length and MaxTime.
 */
using UnityEngine;
using System.Collections;

public class Level_2_Manager : MonoBehaviour {

	public GameObject BirdObject;
	public AudioClip FallingRock;
	public float MaxTime;

	private bool playAudio;
	// Use this for initialization
	void Start () {
	
		playAudio = false;
	}
	
	// Update is called once per frame
	void Update () {
	

		if(playAudio == false)
		{
			FallingRockPlay();
		}
	}

	void FallingRockPlay()
	{
		audio.PlayOneShot(FallingRock);
		StartCoroutine(PlayStone());
		playAudio = true;
	}

	IEnumerator PlayStone()
	{
		// With a 2 second clip and MaxTime 6, the next play starts 2 to 6 seconds later.
		yield return new WaitForSeconds(Random.Range(FallingRock.length, MaxTime));
		
		playAudio = false;
	}
}
