using UnityEngine;

public class ClearAndTreeMove : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves once MonstFixMove.correctClickTime reaches 2, at 2 units per second along the
		// local right axis.
		if(MonstFixMove.correctClickTime >= 2)
		{
			transform.position += transform.right*2f*Time.deltaTime;
		}
	}
}
