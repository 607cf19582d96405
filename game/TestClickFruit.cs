using UnityEngine;

public class TestClickFruit : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ClickFruit(){

		// The fruit only falls once gravity is enabled here.
		rigidbody.useGravity = true;

	}



	void OnMouseDown(){

		// Only objects tagged "fruit" respond to clicks.
		if(this.collider.tag == "fruit"){

			ClickFruit();

		}
	}
}
