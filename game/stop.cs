using UnityEngine;

public class stop : MonoBehaviour {
	
	public Transform shipssss;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "boat") {
			shipssss.position = shipssss.position;		

		}

	}
}
