/*
 * While the mouse drags this object, grows the ship's x and z scale by the absolute horizontal
 * mouse movement, as long as the bell script allows pulling and x is below 8. One step can pass 8:
 * 7.5 plus 0.9 gives 8.4.
 */
using UnityEngine;

public class PullBoat : MonoBehaviour {
		
		public Transform ship;
		private float scaleX;
		
		void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseDrag(){
		scaleX = Mathf.Abs(Input.GetAxis("Mouse X"));
		if(ship.localScale.x < 8 && bellring._CanPullBoat){
			ship.localScale += new Vector3(scaleX,0,scaleX);
		}
		
		if(ship.localScale.x >= 8){
		}
	}
}
