/*
 * Shows a sprite that cycles through its textures every repeatTime seconds and drifts along
 * direction at speed each physics step. When isDestroy is set, the sprite is destroyed after
 * lifeTime seconds, or earlier once it reaches yLimit. Start picks a random first texture, and
 * ChangeTexture advances from that index.
 */
using UnityEngine;

public class AnimationControl : MonoBehaviour {
	public float lifeTime = 3;
	public Vector3 direction = Vector3.zero;
	public bool isDestroy = true;
	
	public Texture2D[] textures;
	public float repeatTime;
	private int count = 0;
	public float yLimit = 3.8f;
	public float speed = 1.0f;
	// Use this for initialization
	void Start () {
		System.Random rand = new System.Random(System.Guid.NewGuid().GetHashCode());
		int i = rand.Next(0, textures.Length - 1);
		count = i;
		gameObject.renderer.material.mainTexture = textures[i];
		InvokeRepeating("ChangeTexture", 0, repeatTime);
		if(isDestroy){
			Destroy(gameObject, lifeTime);
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(transform.position.y >= yLimit && isDestroy){
			Destroy(gameObject);
		}
		transform.Translate(direction * Time.fixedDeltaTime * speed);
	}
	
	public void ChangeTexture()
	{
		// The modulo wraps the index: with 4 textures, index 3 goes back to 0.
		count = (count + 1) % textures.Length;
		gameObject.renderer.material.mainTexture = textures[count];
	}
}
