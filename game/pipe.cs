using UnityEngine;

public class pipe : MonoBehaviour {
	public Vector3 End;
	public float pipespeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The object covers deltaTime*pipespeed of the remaining gap each frame, so it slows near
		// End.
		transform.position = Vector3.Lerp (transform.position, End, Time.deltaTime * pipespeed);
	}
}
