using UnityEngine;

public class growup : MonoBehaviour {

	// Use this for initialization

	public Transform grass;
	public Vector3 grassend;
	bool growing;

	void Start () {
		growing = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The grass eases towards grassend and freezes once a sheep starts eating.
		if (growing && !eatandfollow.eating) {
			grass.position = Vector3.Lerp(grass.position,grassend,Time.deltaTime);
				}

	}
}
