using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the thunder clip once, then waits a random 8 to 30 seconds before the next play is
/// allowed, so thunder repeats at random intervals.
/// </summary>
public class ThunderSound : MonoBehaviour {
	
	public AudioClip ThunderSoundAudio;
	
	private bool ThunderOn;
	void Start () {
	
	}
	
	void FixedUpdate()
	{
		if(!ThunderOn)
		{
			audio.PlayOneShot(ThunderSoundAudio);
			StartCoroutine(SoundClose());
			ThunderOn = true;
		}
	}
	
	IEnumerator SoundClose()
	{
		yield return new WaitForSeconds(Random.Range(8f,30f));
		ThunderOn = false;
	}
}
