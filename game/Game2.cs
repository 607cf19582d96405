/*
 * From start and every repeatTime seconds after, sets the grass material's main texture to the
 * next entry of textures, wrapping after the last.
 */
using UnityEngine;

public class Game2 : MonoBehaviour {
	public GameObject grass;
	public Texture2D[] textures;
	private bool pause;
	private int count;
	public float repeatTime = 3;

	// Use this for initialization
	void Start () {
		InvokeRepeating("ChangeTexture", 0, repeatTime);
	}

	void ChangeTexture()
	{
		count = (count + 1) % textures.Length;
		grass.renderer.material.mainTexture  = textures[count];
	}
}
