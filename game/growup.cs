using UnityEngine;

public class growup : MonoBehaviour {

	// Use this for initialization

	public Transform grass;
	public Vector3 grassend;
	bool ohyeah;

	void Start () {
		ohyeah = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The grass eases towards grassend and freezes once a sheep starts eating.
		if (ohyeah && !eatandfollow.eating) {
			grass.position = Vector3.Lerp(grass.position,grassend,Time.deltaTime);
				}

	}
}
