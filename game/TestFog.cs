using UnityEngine;

public class TestFog : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
void Update () 
{
	// Logs every frame. It prints null when no camera is tagged MainCamera.
	print(Camera.main);
}
	
	void OnMouseDown()
	{
		print("s");
	}
}
