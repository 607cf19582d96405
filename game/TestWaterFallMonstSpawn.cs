/*
 * Spawns the monster prefab where this object's collider is clicked, at this object's depth, while
 * the shared count allows it.
 */
using UnityEngine;

public class TestWaterFallMonstSpawn : MonoBehaviour {
	
	public GameObject WaterFallMonst;
	
	public Camera curCam;
	
	private Vector3 MouseClickPos;
	
	public static int MonstCount;
	
	void Awake()
	{
		MonstCount = 0;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	void OnMouseDown()
	{
		MouseClickPos = curCam.ScreenToWorldPoint(Input.mousePosition);
		
		// A spawn is allowed while the count is at most 4, so up to five copies exist at once.
		// TestWaterFallMonstUse lowers the count as each copy is destroyed.
		if(MonstCount <= 4)
		{
			Instantiate(WaterFallMonst, new Vector3(MouseClickPos.x,MouseClickPos.y,transform.position.z),WaterFallMonst.transform.rotation);
			MonstCount += 1;
		}
	}
	}
