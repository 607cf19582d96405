/*
 * Moves the object along the area's up direction while it is inside the bounds of the object
 * tagged area, and destroys it TimeForDestroy seconds after it leaves; clicking destroys it on the
 * next Update, and clicks on CorMonst-tagged ones raise a shared static count.
 */
using UnityEngine;
using System.Collections;

public class MonstFixMove : MonoBehaviour {
	public GameObject SpawnArea;
	public float MonstSpeed;
	public float TimeForDestroy;
	public static int correctClickTime;
	bool clickThis;
	// Use this for initialization
	void Start () {
	
		SpawnArea = GameObject.FindGameObjectWithTag("area");
	}
	
	// Update is called once per frame
	void Update () {
		print (correctClickTime);
		if(SpawnArea.collider.bounds.Contains(transform.position))
		{
			transform.position += SpawnArea.transform.up*MonstSpeed*Time.deltaTime;
		}
		if(!SpawnArea.collider.bounds.Contains(transform.position))
		{
			StartCoroutine(TimeToDestroy());
		}
		if(clickThis)
		{
			Destroy(gameObject);
		}
	}	
	
	IEnumerator TimeToDestroy()
	{
		yield return new WaitForSeconds(TimeForDestroy);
		Destroy(gameObject);
		Generator.max--;
	}
	
	void OnMouseDown()
	{
		clickThis = true;
		if(collider.tag == "CorMonst")
		{
			correctClickTime++;
		}
	}
	
	void OnMouseUp()
	{
		clickThis = false;
	}
}
