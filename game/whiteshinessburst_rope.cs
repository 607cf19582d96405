using UnityEngine;

public class whiteshinessburst_rope : MonoBehaviour {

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

		// timer_i rises once a second, so the rope shader alternates each second for ever.
		if(timer_i%2 == 0)
		{
			renderer.material.shader = first;
		}
		if(timer_i%2 == 1)
		{
			renderer.material.shader = Second;
		}

	}
}
