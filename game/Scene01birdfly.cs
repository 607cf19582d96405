/*
 * Moves a bird toward a mid point and, once it is clicked, on to an end point where it is
 * destroyed. Near the mid point, the texture-cycling invoke on AnimationControl is cancelled and a
 * still texture is shown. After the click, that invoke restarts every 0.08 s if it is not already
 * running. Reaching the end destroys the object and decrements birdflystayfly.birdamount.
 */
using UnityEngine;

public class Scene01birdfly : MonoBehaviour {

	public Vector3 Scene01Mid;
	public Vector3 Scene01End;

	public Texture2D BirdStop;
	
	private bool end;
	private AnimationControl BirdAnimation;
	

	void Start () {
		BirdAnimation = GetComponent<AnimationControl>();
	}
	
	void Awake () {
		
	// Awake runs before Start, so end is false before the first Update.
	end = false;
	}
	
	void Update () {
	
		
	if(end == false){
		// Lerp by deltaTime closes a fixed share of the gap each frame, 2% at 0.02 s, so the 0.03
		// threshold is what marks arrival.
		transform.position = Vector3.Lerp(transform.position,Scene01Mid,Time.deltaTime);
		
			if(Vector3.Distance(transform.position,Scene01Mid) < 0.03f){
				BirdAnimation.CancelInvoke("ChangeTexture");
				renderer.material.mainTexture = BirdStop;
			}
	}
	if(end == true){
		transform.position = Vector3.Lerp(transform.position,Scene01End,Time.deltaTime * 0.3f);
		if(!BirdAnimation.IsInvoking("ChangeTexture"))
			BirdAnimation.InvokeRepeating("ChangeTexture",0.08f,0.08f);
		
	}
	
	if(Vector3.Distance(transform.position,Scene01End) < 0.1f){
		Destroy(this.gameObject);	
		birdflystayfly.birdamount --;
	}
	
	}
	
	void OnMouseDown ()
	{
			end = true;
	}
	


		}
