using UnityEngine;

public class flydead : MonoBehaviour {

	public GameObject flying;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Only a Player-tagged collider removes flying; this object stays.
		if (other.tag == "Player") {
			Destroy(flying);
								}

	}
}
