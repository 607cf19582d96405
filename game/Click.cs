/*
 * While the left mouse button is held, casts a 3D ray from the camera through the cursor and
 * reacts to the tag of what it hits.
 */
using UnityEngine;

public class Click : MonoBehaviour {

	public Camera CurrentUseCamera;
	public Transform TargetTree;
	public Transform Brige;
	public Quaternion rotationAngle = Quaternion.identity;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButton(0))
		{
			Ray getRay = CurrentUseCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit getRayHit;

			if(Physics.Raycast(getRay, out getRayHit))
			{
				if(getRayHit.collider.tag == "tree")
				{
				// Lerping by deltaTime each frame covers a fraction of the remaining angle, easing
				// the tree back toward upright.
				TargetTree.rotation = Quaternion.Lerp (TargetTree.rotation, Quaternion.identity, Time.deltaTime);
				}

				if(getRayHit.collider.tag == "brige")
				{
					Brige.collider.isTrigger = true;
				}
			}
		}
	}

	void OnMouseDown()
	{
		
	}
}
