using UnityEngine;

public class valley_play : MonoBehaviour {
	public Transform player;
	public AudioClip Valley;
	public GameObject konjaku;
	
	// Use this for initialization
	void Start () {
		konjaku.audio.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so PlayOneShot starts a new overlapping copy each frame the player
		// stays above 17.04011.
		if(player.position.y > 17.04011f)
		{
			audio.PlayOneShot(Valley);
			konjaku.audio.enabled = false;
		}
	}
}
