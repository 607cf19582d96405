using UnityEngine;

public class MonstSound : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Prints a marker to the console when this object is clicked.
	/// </summary>
	void OnMouseDown()
	{
		print ("s");
	}
}
