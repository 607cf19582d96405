using UnityEngine;

public class shiness : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Cutoff ping-pongs up to about 0.8, with values below 0.1 held at 0.1.
		float t = Mathf.PingPong (Time.time, 0.79999995f);
		if (t <= 0.1f) {
			t = 0.1f;	
				}
		renderer.material.SetFloat ("_Cutoff", t);
	}
}
