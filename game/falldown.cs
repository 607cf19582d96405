using UnityEngine;

public class falldown : MonoBehaviour {

	public bool fall;
	public GameObject flyingstone;

	catchthisstone catchthisstone;
	// Use this for initialization
	void Start () {
	
	}

	public void Awake()
	{
		catchthisstone = flyingstone.GetComponent<catchthisstone> ();
	}
	
	// Update is called once per frame
	void Update () {
		// fall is never cleared, so once a stone enters, the caught stone stays under physics.
		if (fall) {
			catchthisstone.rigidbody.isKinematic = false;			
				}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "stone") {
			fall = true;			
				}
	}
}
