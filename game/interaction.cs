using UnityEngine;

public class interaction : MonoBehaviour {




//----------splin------------------------//
    public GameObject waterSplin;
    public static GameObject water;


	// Use this for initialization
	void Start () {

        // Interaction1 is static and uses water, so this Start must have run before any call.
        water = waterSplin;

	}
	
	// Update is called once per frame
	void Update () {
	
	}




    public static void Interaction1()
    {
        Debug.Log("interaction1");
        Instantiate(water, water.transform.position, water.transform.rotation);
    }

	
}
