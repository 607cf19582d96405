/*
 * Moves the stone toward this throw target. A click is accepted only after
 * catchthisstone.checkstone is set, and it sets flystone1. Once PlayerThrowStone is also true, the
 * stone eases here each frame with gravity on, while the monster is pulled toward monsterup.
 * Whenever PullPOLE.mission2clean holds, checkstone is cleared and the stone is lifted to height
 * 60.
 */
using UnityEngine;

public class flystone : MonoBehaviour {
	public static bool flystone1;
	public static bool PlayerThrowStone;
	public GameObject flyingstone;
	catchthisstone catchthisstone;
	public GameObject monster;
	public Vector3 monsterup;


	public void Awake()
	{
		catchthisstone = flyingstone.GetComponent<catchthisstone> ();
		PlayerThrowStone = false;
	}


	// Use this for initialization
	void Start () {
		// The collider starts off, and catchthisstone switches it on after the pickup, so earlier
		// clicks never reach OnMouseDown.
		collider.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (flystone1&&PlayerThrowStone) {
            	catchthisstone.enabled = false;
            	catchthisstone.collider.enabled = true;
            	catchthisstone.rigidbody.useGravity = true;
           		flyingstone.transform.position =
                	Vector3.Lerp (flyingstone.transform.position, transform.position, 2 * Time.deltaTime);		
             		// Vector3.Lerp clamps t to 1. At 60 fps, t ≈ 0.83, and at 50 fps or slower the
             		// monster lands on monsterup in one frame.
             		monster.transform.position = Vector3.Lerp (monster.transform.position,
                                                           monsterup,
                                                           50*Time.deltaTime);
        	}
	
        if (PullPOLE.mission2clean) {
            catchthisstone.checkstone = false;
            flyingstone.transform.position =
                new Vector3 (flyingstone.transform.position.x, 60, flyingstone.transform.position.z);
        }
	}

	void OnMouseDown()
	{
		// The guard ignores clicks until the stone has been picked.
		if (!catchthisstone.checkstone)return;
		flystone1 = true;

	}

}
