/*
 * On each space press, deactivates a random entry of TestRandomObject. The length is read once at
 * Start, and integer Range(0, length) excludes the length, so any index from 0 to length minus 1
 * can be picked, including objects that are already off.
 */
using UnityEngine;

public class RandomObject : MonoBehaviour {
	public int SetArrayLength;
	public GameObject[] TestRandomObject;
	
	void Start () {
		SetArrayLength = TestRandomObject.Length;
	}
	
	void Update () {
		
		if(Input.GetKeyDown("space")){
			int i = Random.Range(0,SetArrayLength);
			TestRandomObject[i].SetActive(false);
			print(SetArrayLength);
			
		}
	}
}
