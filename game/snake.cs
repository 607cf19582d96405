using UnityEngine;

public class snake : MonoBehaviour {

	public AudioClip SankeVoice;
	public static bool playerscare;
	// Use this for initialization
	void Start () {
	
	}

	void Awake()
	{
		playerscare = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// The audio follows the static playerscare every frame, and Awake clears it.
		if(playerscare)
		{
			audio.enabled = true;
			animation.Play();

		}

		else{audio.enabled = false;}
	}
}
