/*
 * Destroys its own object lifeTime seconds after Start, which sets how long the effect lives.
 */
using UnityEngine;
using System.Collections;

public class ParticleControl : MonoBehaviour {
	public float lifeTime;
	// Use this for initialization
	void Start () {
		StartCoroutine(FlowerLife(lifeTime));
	}
	
	IEnumerator FlowerLife(float sec){
		yield return new WaitForSeconds(sec);
		Destroy(this.gameObject);
	}
}
