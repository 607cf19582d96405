/*
 * A click on the boat sets consent and the static OnBoat. While both hold, the player is placed
 * yder above the boat every frame and the tip is destroyed.
 */
using UnityEngine;

public class embark : MonoBehaviour {

	public Transform player;
	public float yder;
	public bool consent;
	public GameObject TIP;

	/// <summary>
	/// justmove clears this flag, which stops the carrying even though consent stays true.
	/// </summary>
	public static bool OnBoat = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (consent && OnBoat) {
            		player.position = new Vector3 (transform.position.x,transform.position.y+yder,
	                                               transform.position.z);

            		Destroy(TIP);
        	}
	}

	void OnMouseDown()
	{
		consent = true;
		OnBoat = true;
	}
}
