using UnityEngine;

public class absolute : MonoBehaviour {

	public Vector3 FirstICE;
	public Vector3 EndICE;
	// Use this for initialization
	void Start () {
		FirstICE = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		EndICE = gameObject.transform.position;
		// The object becomes kinematic only after it has moved more than one unit on both x and z
		// from its start.
		if(Mathf.Abs(EndICE.x-FirstICE.x)>1 && Mathf.Abs(EndICE.z-FirstICE.z)>1)
			gameObject.rigidbody.isKinematic = true;
	}
}
