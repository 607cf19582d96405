/*
 * Until the stone is picked, the material swaps shaders once a second: timer_i steps each second,
 * with even values using first and odd using Second. catchthisstone.checkstone pins the shader to
 * first.
 */
using UnityEngine;

public class whiteshinessburst : MonoBehaviour {

	public Shader first;
	public Shader Second;
	private int timer_i = 1;

	// Use this for initialization
	void Start () {
		InvokeRepeating("changetime",1,1);
	}

	void changetime()
	{
		timer_i++;
	}
	
	// Update is called once per frame
	void Update () {

		if (catchthisstone.checkstone == false) 
		{
			if(timer_i%2 == 0)
			{
				renderer.material.shader = first;
			}
			if(timer_i%2 == 1)
			{
				renderer.material.shader = Second;
			}
		}


		if(catchthisstone.checkstone == true)
		{
			renderer.material.shader = first;
			// Zeroing this every frame while pinned means blinking resumes from first if
			// checkstone clears.
			timer_i = 0;
		}
	}
}
