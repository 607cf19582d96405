/*
 * A click drops one fruit. The static falldown triggers a single spawn here, and fruits then keeps
 * falldown cleared, so later clicks spawn nothing.
 */
using UnityEngine;

public class fruitfalldown : MonoBehaviour {

	public GameObject fruit;
	public static bool falldown;
	float fruits;
	// Use this for initialization
	void Start () {
	
	}

	void Awake()
	{
		falldown = false;
		fruits = 0;
	}
	// Update is called once per frame
	void Update () {

		if (falldown && fruits < 1) {
            	Instantiate (fruit, transform.position, transform.rotation);
            	fruits++;
        	}

        if (fruits >= 1) {
            	falldown = false;
        }
	}

	void OnMouseDown()
	{
		falldown = true;
	}
}
