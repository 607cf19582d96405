/*
 * When this object's collider is clicked, spawns a copy of the fish prefab at the clicked world
 * point, keeping the prefab's own depth and rotation.
 */
using UnityEngine;

public class TestFishInteraction : MonoBehaviour {
	
	public GameObject WaterFallFish;
	
	public Camera currntCamera;
	
	private bool clicked;
	
	private Vector3 ClickPosition;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		clicked = true;
		ClickPosition = currntCamera.ScreenToWorldPoint(Input.mousePosition);
		print("s");
		Instantiate(WaterFallFish, new Vector3(ClickPosition.x,ClickPosition.y,WaterFallFish.transform.position.z), WaterFallFish.transform.rotation);
	}
}
