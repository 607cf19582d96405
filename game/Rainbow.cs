/*
 * Fades a sprite in. It starts at alpha 0, waits half a second, then raises the alpha each frame
 * by fixedDeltaTime / 10 until the counter passes 255.
 */
using UnityEngine;
using System.Collections;

public class Rainbow : MonoBehaviour {
	
	SpriteRenderer render;
	public byte alpha;
	
	void Start () {
		render = GetComponent<SpriteRenderer>();
		StartCoroutine("Change");
		// The coroutine has already reached its first wait by this line, so alpha 0 holds during
		// the half-second delay.
		render.color = new Color(255,255,255,0);
	}
	
	IEnumerator Change(){
		float i = 0;
		yield return new WaitForSeconds(0.5f);
		while(i <= 255){
			render.color = new Color(255,255,255,i);
			yield return null;
			i += Time.fixedDeltaTime / 10;
		}
	}
}
