/*
 * While secne3.ifjump1 is true, moves this object from TheArcStart to TheArcEnd along an arc, with
 * progress growing by frogspeed per second.
 */
using UnityEngine;

public class Arc1 : MonoBehaviour {
	
	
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
		if (secne3.ifjump1) {
			Vector3 theCenterPos = (TheArcStart.transform.position + TheArcEnd.transform.position) * 0.5f;
			// The arc's peak above the midpoint is the pivot-to-end radius minus 2.5, so a deeper
			// pivot gives a flatter jump than a shallower one.
			theCenterPos -= new Vector3(0, 2.5f, 0); 
			Vector3 theStartPos = TheArcStart.transform.position - theCenterPos;
			Vector3 theEndPos = TheArcEnd.transform.position - theCenterPos;
			progress += Time.deltaTime * frogspeed;
			transform.position = Vector3.Slerp (theStartPos, theEndPos, progress);
			transform.position += theCenterPos;	
			
		}
	}
}
