using UnityEngine;
using System.Collections;

public class treeheavymove : MonoBehaviour {

	public AnimationClip heavyuse;

	bool change;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (fruitfalldown.falldown) {
			// While falldown holds, a new coroutine starts every frame, and any one finishing sets
			// change.
			StartCoroutine("heavy");	
				}

		if(change)
		{
			// After the heavy clip's length, light is replayed every frame.
			animation.Play("light");		
		}

	}

	void Awake()
	{
		change = false;
	}

	IEnumerator heavy()
	{
		yield return new WaitForSeconds(heavyuse.length);
		Debug.Log ("sz");
		change = true;
	}
}
