/*
 * Moves four boats along their local x axes every physics step and reverses each one at its own
 * interval. Start launches one named coroutine per boat. Each waits that boat's sailing time,
 * negates its speed and starts itself again, so the boats keep shuttling back and forth.
 */
using UnityEngine;
using System.Collections;

public class BoatSail : MonoBehaviour {
	
	public GameObject boat01;
	public GameObject boat02;
	public GameObject boat03;
	public GameObject boat04;

	public float boat01Speed; 
	public float boat02Speed;
	public float boat03Speed; 
	public float boat04Speed;

	public float boat01SailingTime = 5.0f; 
	public float boat02SailingTime= 3.0f; 
	public float boat03SailingTime = 5.0f; 
	public float boat04SailingTime = 3.0f; 

	// Use this for initialization
	void Start () {
		StartCoroutine ("Boat01SailingTime", boat01SailingTime);
		StartCoroutine ("Boat02SailingTime", boat02SailingTime);
		StartCoroutine ("Boat03SailingTime", boat03SailingTime);
		StartCoroutine ("Boat04SailingTime", boat04SailingTime);
	}
	
	/// <summary>
	/// Translate with no Space argument moves the boat in its own local space. Scaling by
	/// fixedDeltaTime makes the speed a distance per second.
	/// </summary>
	void FixedUpdate () 
	{
		boat01.transform.Translate (boat01Speed * Time.fixedDeltaTime, 0, 0);
		boat02.transform.Translate (boat02Speed * Time.fixedDeltaTime, 0, 0);
		boat03.transform.Translate (boat03Speed * Time.fixedDeltaTime, 0, 0);
		boat04.transform.Translate (boat04Speed * Time.fixedDeltaTime, 0, 0);

	}
	/// <summary>
	/// With speed 2 and 5 seconds, a boat covers about 10 units one way and then 10 back. A speed
	/// of zero leaves the boat still.
	/// </summary>
	IEnumerator Boat01SailingTime(float sec)
	{
		yield return new WaitForSeconds(sec);

		/////////BOAT 01
		boat01Speed = boat01Speed * -1;
		StopCoroutine("Boat01SailingTime");
		StartCoroutine("Boat01SailingTime", sec);

	}
	IEnumerator Boat02SailingTime(float sec)
	{
		yield return new WaitForSeconds(sec);

		/////////BOAT 02
		boat02Speed = boat02Speed * -1;
		StopCoroutine("Boat02SailingTime");
		StartCoroutine("Boat02SailingTime", sec);
		
	}
	IEnumerator Boat03SailingTime(float sec)
	{
		yield return new WaitForSeconds(sec);
		
		/////////BOAT 03
		boat03Speed = boat03Speed * -1;
		StopCoroutine("Boat03SailingTime");
		StartCoroutine("Boat03SailingTime", sec);
		
	}
	IEnumerator Boat04SailingTime(float sec)
	{
		yield return new WaitForSeconds(sec);
		
		/////////BOAT 04
		boat04Speed = boat04Speed * -1;
		StopCoroutine("Boat04SailingTime");
		StartCoroutine("Boat04SailingTime", sec);
		
	}
}
