using UnityEngine;

public class TestAlpha : MonoBehaviour {
	public Material AxeMaterial;
	public float Max;
	public float Min;
	public bool IsSelect;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(IsSelect == true) {
			// PingPong runs _AlphaRange from 0 up to Max and back, repeating.
			renderer.material.SetFloat ("_AlphaRange", Mathf.PingPong (Time.time, Max));
		}
		if (IsSelect == false) {
			renderer.material.SetFloat ("_AlphaRange", 0);
		}
	}
}
