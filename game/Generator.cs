/*
 * Each frame, tops up objects tagged Monst to numberOfCubes and objects tagged CorMonst to two,
 * spawning at most one of each per frame at random points inside the bounds of MidPos's collider.
 */
using UnityEngine;

public class Generator : MonoBehaviour {
	
	public GameObject cube;
	public GameObject CorrectMonst;
	public Transform MidPos;
	GameObject[] Monst;
	GameObject[] CorMonst;
	
	public int numberOfCubes;
	public static int max;
	public int Radius;
	
	// Use this for initialization
	void Awake () {
		// Static fields keep their value across scene loads, so the counter is reset here.
		max = 0;
	}
	
	void Start () {
	}
	
	void Update()
	{
		print(MidPos.collider.bounds.size);
		Monst = GameObject.FindGameObjectsWithTag("Monst");
		CorMonst = GameObject.FindGameObjectsWithTag("CorMonst");
		if(Monst.Length < numberOfCubes)
		{
			Instantiate (cube, GeneratedPosition(), Quaternion.identity);
		}
		
		if(CorMonst.Length < 2)
		{
			Instantiate (CorrectMonst, GeneratedPosition(), Quaternion.identity);
		}
		
	}
	
		Vector3 GeneratedPosition()
	{
		float x = Random.Range(MidPos.collider.bounds.min.x,MidPos.collider.bounds.max.x);
		float y = Random.Range(MidPos.collider.bounds.min.y,MidPos.collider.bounds.max.y);
		float z = Random.Range(MidPos.collider.bounds.min.z,MidPos.collider.bounds.max.z);
		
		return new Vector3(x,y,z);
	}
	
}
