using UnityEngine;
using System.Collections;

public class TestWaterFallMonstUse : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		StartCoroutine(TimeToDestroy());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Each spawned instance lives 1 s.
	/// </summary>
	IEnumerator TimeToDestroy()
	{
		yield return new WaitForSeconds(1.0f);
		// Frees a spawn slot before the object goes away.
		TestWaterFallMonstSpawn.MonstCount -= 1;
		Destroy(gameObject);
	}
}
