using UnityEngine;

public class FollowPos :MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Tracks the shared finger position in x and y, while z stays unchanged.
		this.transform.position = new Vector3(CreatStone.FingerPos.x,CreatStone.FingerPos.y,this.transform.position.z); 
	}
}
