/*
 * Eases this object back toward prompt_Start and hands control to S3_prompt when it arrives.
 */
using UnityEngine;

public class S3_prompt1 : MonoBehaviour {
	public Transform prompt_Start;
	public float prompt ;
	public S3_prompt S3_prompt;
	// Use this for initialization
	void Start () {
		S3_prompt = gameObject.GetComponent<S3_prompt>();
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame covers Time.deltaTime * prompt of the remaining gap, so motion slows near the
		// goal; prompt 3 at 60 fps closes 5% per frame.
		transform.position = Vector3.Lerp(this.transform.position, prompt_Start.position, Time.deltaTime * prompt);		
		if(Vector3.Distance(transform.position,prompt_Start.position)<0.01F)
			S3_prompt.enabled = true;
		else
			S3_prompt.enabled = false;
	}
}
