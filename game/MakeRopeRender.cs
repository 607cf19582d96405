using UnityEngine;

public class MakeRopeRender : MonoBehaviour {
	public Transform PlayerTrans;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// While MakeLine is set, a two-point line is drawn from the player to this object.
		if (TestMovingCancelled.MakeLine)
		{
			LineRenderer line = GetComponent<LineRenderer>();
			line.SetVertexCount(2);
			line.SetPosition(0,PlayerTrans.position);
			line.SetPosition(1,this.transform.position);
		}
		if (!TestMovingCancelled.MakeLine)
		{
			
		}
	}
}
