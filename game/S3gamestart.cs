/*
 * Holds the secne3 component on this object disabled while Climb_up plays. The clip starts after
 * 0.1 seconds, s3togo is set 2.1 seconds later, and the next Update enables secne3 and switches
 * this component off.
 */
using UnityEngine;
using System.Collections;

public class S3gamestart : MonoBehaviour {

	public secne3 secne3;
	private bool s3togo;
	
	// Use this for initialization
	void Start () {
		
		secne3=gameObject.GetComponent<secne3>();
		secne3.enabled=false;
		s3togo=false;
		StartCoroutine(S3start());
	}
	
	void FixedUpdate(){
		animation["Climb_up"].speed=0.1f;
	}
	// Update is called once per frame
	void Update () {
		if(s3togo)
		{
			secne3.enabled=true ;
			this.enabled=false;
			
			
		}
	}
	
	
	IEnumerator S3start(){

		yield return new WaitForSeconds(0.1f);
		animation.Play("Climb_up");
		
		yield return new WaitForSeconds(2.1f);
		s3togo=true;
			
	}
}
