/*
 * Raycasts the cursor every frame and stores the hit point in the static FingerPos for other
 * scripts to read. Pressing on a "waterfall" collider spawns a stone at that point, and releasing
 * the button destroys it.
 */
using UnityEngine;

public class CreatStone : MonoBehaviour {
	public GameObject Stone;
	private Vector3 createPosition;
	private float distance;
	public static Vector3 FingerPos;
	private GameObject stoneClone;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// On a miss, FingerPos keeps its last value.
		if(Physics.Raycast(ray, out hit))
		{
			Debug.DrawLine(ray.origin,hit.point);
			FingerPos = hit.point;
		}
		
		//长按自动生成，松开手销毁(重新生成)
		if(Input.GetMouseButtonDown(0) && hit.collider != null && hit.collider.tag == "waterfall")
			stoneClone = Instantiate(Stone,hit.point,Quaternion.Euler(90,0,0)) as GameObject;
		
		// Only the latest clone is tracked, so this destroys that one.
		if(Input.GetMouseButtonUp(0))
			Destroy(stoneClone);
	}
}
