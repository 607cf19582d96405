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
		// Checked every frame; konjaku going off marks the call as played, so it plays once.
		if(player.position.y > 17.04011f && konjaku.audio.enabled)
		{
			audio.PlayOneShot(Valley);
			konjaku.audio.enabled = false;
		}
	}
}
