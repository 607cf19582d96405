using UnityEngine;

public class flyman : MonoBehaviour {

	public float flyinsky;
	float flyhieght;
	public  float youflyflyfly;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	if(Input.GetMouseButtonDown(0))
		{

			// Each click pushes upward, but only while below the youflyflyfly height.
			if(transform.position.y < youflyflyfly)
			{
				rigidbody.AddForce(0,flyinsky,0);
				print("space");

			}

		}
	}
}
