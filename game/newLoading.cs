/*
 * Waits either the opening animation's length or nexttime seconds, then fades the camera
 * background toward color2 with layers hidden. Scene Betascenenumber loads once the background
 * alpha reaches 0.95.
 */
using UnityEngine;
using System.Collections;

public class newLoading : MonoBehaviour {
	
	public int Betascenenumber;
	public Color color1;
	public Color color2;

	public float nexttime;

	public AnimationClip OpenAnimation;
	public float changecolor;
	public bool UseAnimation;

	bool fading;
	


	void Start () {


		StartCoroutine (BetaloadScene ());

		// The coroutine has already yielded before this line, so fading can only become true
		// afterward.
		fading = false;
	}

	void Update () {

		if (fading) {
			camera.backgroundColor = Color.Lerp (camera.backgroundColor, color2, changecolor* Time.deltaTime);
			camera.cullingMask = 1 << LayerMask.NameToLayer ("Nothing");
			// Alpha approaches color2's alpha without reaching it, so color2 needs an alpha above
			// 0.95 for the load to happen.
			if (camera.backgroundColor.a >= 0.95f) {
				Application.LoadLevel (Betascenenumber);			
			}
		}

	}

	IEnumerator BetaloadScene(){
		if(UseAnimation)
		{
			yield return new WaitForSeconds (OpenAnimation.length);
		}
		if(!UseAnimation)
		{
			yield return new WaitForSeconds (nexttime);		
		}

		fading = true;		
	}
}
