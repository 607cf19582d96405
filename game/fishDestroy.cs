using UnityEngine;

public class fishDestroy : MonoBehaviour {

	/// <summary>
	/// The fish lives about 1.1 seconds, then sets LakeInterAction.crouching.
	/// </summary>
	float count = 1.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		count-=Time.deltaTime;
		if(count<=0)
		{
			Destroy(gameObject);
			LakeInterAction.crouching = true;
		}
	}
}
