using UnityEngine;

public class birdflydistance : MonoBehaviour {

	public Vector3 birdEnd;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each frame the bird covers 0.1*deltaTime of the remaining gap, so it slows as it nears
		// birdEnd.
		transform.position = Vector3.Lerp(transform.position, birdEnd, Time.deltaTime * 0.1f);
		if (Vector3.Distance (transform.position, birdEnd) <= 0.5f) {
			Destroy(gameObject);		
			birdfly.eagleamount = 0;
		}
	}
}
