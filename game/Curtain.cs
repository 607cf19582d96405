/*
 * Drives a screen-covering material colour. On level start it fades to clear; once
 * ToNext.BlackScreenToNext turns true, it fades to black and loads scene Betascenenumber when
 * alpha reaches 0.95.
 */
using UnityEngine;

public class Curtain : MonoBehaviour {
	
	public float changecolorspd;
	public int Betascenenumber;
	
	private bool startLevel;
	// Use this for initialization
	void Start () {
		
	}
	
	void Awake()
	{
		startLevel = true;
		// The flag is static, so it is reset here for each new level.
		ToNext.BlackScreenToNext = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(ToNext.BlackScreenToNext == true)
		{
			renderer.material.color = Color.Lerp(renderer.material.color , Color.black , changecolorspd*Time.deltaTime);
			if(renderer.material.color.a >= 0.95f)
				{
				Application.LoadLevel(Betascenenumber);
				}
		}
		
		if(startLevel == true)
		{
			renderer.material.color = Color.Lerp(renderer.material.color, Color.clear , 0.5f*Time.deltaTime);
			
		}
		
		// Lerp only approaches clear, so alpha 0.01 is taken as the end of the fade-in.
		if(renderer.material.color.a <= 0.01f)
		{
			startLevel = false;
		}
		
	}
}
