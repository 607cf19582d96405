using UnityEngine;

public class sheepgohome : MonoBehaviour {

	public Transform sheep;
	public Transform home;
	public float sheepspeed;
	bool gohome = false;

	public AudioClip whatthesheepsay;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (gohome) {
			// The sheep eases by sheepspeed*deltaTime of the gap each frame and only nears home.
			sheep.position = Vector3.Lerp(sheep.position, home.position, sheepspeed*Time.deltaTime);
				}

	}
	void OnMouseDown()
	{
		gohome = true;

		audio.PlayOneShot (whatthesheepsay);
	}

}
