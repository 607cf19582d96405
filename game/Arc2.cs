/*
 * While secne3.ifjump2 is true, swings this object from TheArcStart to TheArcEnd about a pivot 3
 * units below their midpoint.
 */
using UnityEngine;

public class Arc2 : MonoBehaviour {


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
		if (secne3.ifjump2) {
			Vector3 theCenterPos = (TheArcStart.transform.position + TheArcEnd.transform.position) * 0.5f;
			theCenterPos -= new Vector3(0, 3, 0); 
			Vector3 theStartPos = TheArcStart.transform.position - theCenterPos;
			Vector3 theEndPos = TheArcEnd.transform.position - theCenterPos;
			// Slerp turns and rescales the start vector toward the end vector; when both ends are
			// at the same height, progress 0.5 is the top of the arc.
			progress += Time.deltaTime * frogspeed;
			transform.position = Vector3.Slerp (theStartPos, theEndPos, progress);
			transform.position += theCenterPos;	
			
		}
	}
}
