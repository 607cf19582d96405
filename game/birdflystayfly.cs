/*
 * Spawns one bird after no key or mouse button has been held for more than time seconds, and
 * enables the clone's AnimationControl. The static birdamount is zeroed in Awake and caps spawns
 * at one.
 */
using UnityEngine;

public class birdflystayfly : MonoBehaviour {

	float checktime;
	AnimationControl BirdAnimation;


	public Transform start;
	public GameObject bird;
	public float time;

	public Vector3 RotateAngle;
	public static int birdamount;
	// Use this for initialization
	void Start () {
		BirdAnimation = bird.GetComponent<AnimationControl>();
	}

	// Update is called once per frame
	void FixedUpdate () {
		if (!Input.anyKey) {
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the idle count grows
			// by fixed steps.
			checktime += Time.deltaTime;				
		} else {
			checktime = 0;				
		}			

		if (checktime > time && birdamount < 1) {
			// This replaces the reference taken in Start, so the component enabled is the clone's,
			// never the prefab's.
			BirdAnimation = (Instantiate (bird, start.position, Quaternion.Euler (RotateAngle)) as GameObject).GetComponent<AnimationControl>();		
			BirdAnimation.enabled = true;
			birdamount++;
				}
	}			
		

	void Awake()
	{
		birdamount = 0;
	}
}
