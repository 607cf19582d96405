using UnityEngine;

public class Throw : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	/// <summary>
	/// Does nothing. OnMouseDown is only sent to objects with a collider.
	/// </summary>
	void OnMouseDown()
	{
		
	}
}
