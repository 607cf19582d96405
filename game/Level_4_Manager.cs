/*
 * Once Herb is inactive, widens this camera's orthographic size by one unit per second. At 12 or
 * more it sets ToNext.BlackScreenToNext.
 */
using UnityEngine;

public class Level_4_Manager : MonoBehaviour {

	public GameObject Herb;

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
		if(!Herb.activeSelf)
		{
			if(camera.orthographicSize <= 12)
			{
				camera.orthographicSize += 1.0f * Time.deltaTime;
			}
			
			if(camera.orthographicSize >= 12)
			{
				ToNext.BlackScreenToNext = true;
			}
			
		}
	}
}
