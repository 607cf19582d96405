/*
 * Responds to animation events by integer code: 1 spawns a splash at the fish and plays its sound,
 * 2 destroys this object.
 */
using UnityEngine;

public class Fish : MonoBehaviour {
	public GameObject WaterSplin; 
	public GameObject FishObject; 
	public AudioSource FallInWater; 
	// Use this for initialization
	void Start () {
	}
	
	private void FishAnimationEvent(int FishAnimEvent)
	{
		if(FishAnimEvent == 1)
		{
			Instantiate(WaterSplin,FishObject.transform.position,Quaternion.Euler(30f,0,0));		
			FallInWater.Play();
		}	
		if(FishAnimEvent == 2)
		{
			Destroy(this.gameObject);
		}
	}
}
