/*
 * While secne3.ifjump is true, carries this object on an arc from TheArcStart to TheArcEnd, with
 * progress growing by frogspeed per second.
 */
using UnityEngine;

public class Arc : MonoBehaviour {
	public Transform TheArcStart;
	public Transform TheArcEnd;
	public float frogspeed;
	private float progress;
	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
	
	}
	
	// Update is called once per frame
	void Update () {
		if (secne3.ifjump) {
			Vector3 theCenterPos = (TheArcStart.transform.position + TheArcEnd.transform.position) * 0.5f;
			// Lowering the pivot 1 unit below the midpoint bows the path upward: for ends 2 apart
			// at equal height, the path peaks about 0.41 above them.
			theCenterPos -= Vector3.up; 
			Vector3 theStartPos = TheArcStart.transform.position - theCenterPos;
			Vector3 theEndPos = TheArcEnd.transform.position - theCenterPos;
			progress += Time.deltaTime * frogspeed;
			transform.position = Vector3.Slerp (theStartPos, theEndPos, progress);
			transform.position += theCenterPos;				
		}
	}
}
