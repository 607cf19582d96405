/*
 * Eases this object toward prompt_End and, once it is within 0.01, enables S3_prompt1 to ease it
 * back; each of the two disables the other while away from its goal, so the object shuttles
 * between the two points.
 */
using UnityEngine;

public class S3_prompt : MonoBehaviour {
	public Transform prompt_End;
	public float prompt;
	public S3_prompt1 S3_prompt1;

	// Use this for initialization
	void Start () {
		S3_prompt1 = gameObject.GetComponent<S3_prompt1>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.Lerp(this.transform.position, prompt_End.position, Time.deltaTime * prompt);	
		if(Vector3.Distance(transform.position,prompt_End.position)<0.01F)
			S3_prompt1.enabled = true;
		else
			S3_prompt1.enabled = false;
	}
}
