/*
 * Spawns birds where a left click's ray first hits the collider named mountainClickArea, three per
 * click, while fewer than fifteen objects tagged Bird exist; each bird gets fixed AnimationControl
 * settings and a small scale.
 */
using UnityEngine;
using System;

public class Game1 : MonoBehaviour {
	public GameObject bird;
	private bool birdCreatable = true;
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
		ScreenClick();
	}
	
	void ScreenClick(){
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			RaycastHit hit;
			
			if( Physics.Raycast(ray, out hit) ){
				GameObject[] aliveBird = GameObject.FindGameObjectsWithTag("Bird");
				// The cap is checked before spawning, so a click with 14 birds alive still adds
				// three, giving 17.
				if(aliveBird.Length >= 15){
					birdCreatable = false;
				}
				else{
					birdCreatable = true;
				}
				
	
				if( hit.collider.name == "mountainClickArea" && birdCreatable ){
					for(int i = 0; i < 3; i++){
						System.Random rnd = new System.Random(System.Guid.NewGuid().GetHashCode());
						// NextDouble in [0,1) maps to [-0.5,0.5), so each bird lands within half a
						// unit of the hit point on x and y.
						double x = hit.point.x + (rnd.NextDouble()*2 - 1)/2;
						double y = hit.point.y + (rnd.NextDouble()*2 - 1)/2;
						
						GameObject newBird = Instantiate(bird, new Vector3((float)x, (float)y, hit.point.z), Quaternion.Euler(90, 180, 0)) as GameObject;
						newBird.GetComponent<AnimationControl>().lifeTime = 40;
						newBird.GetComponent<AnimationControl>().yLimit = 10;
						newBird.GetComponent<AnimationControl>().speed = 3;
						newBird.GetComponent<AnimationControl>().repeatTime = 0.03f;
						newBird.transform.localScale = 0.06f * Vector3.one;
					}

					
				}

			}
		}
	}

}
