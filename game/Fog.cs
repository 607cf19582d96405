using UnityEngine;

public class Fog : MonoBehaviour {
	public GameObject FogEffect;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Particles emit only while the mouse is held on this object.
	/// </summary>
	void OnMouseDown()
	{
		FogEffect.particleEmitter.emit = true;
	}
	
		
	void OnMouseUp()
	{
		FogEffect.particleEmitter.emit = false;
	}
}
