/*
 * Each frame places this object's camera at x = cameraX and z = -10, following the player's y plus
 * cameraY.
 */
using UnityEngine;
 
public class findplayer : MonoBehaviour
{
	public GameObject player;
 	public float cameraX;
		public float cameraY;

 
 void Start()
	{

	}
 
 void Awake()
 {
 }
 
 void Update()
 {

		camera.transform.position=new Vector3(cameraX,player.transform.position.y+ cameraY,-10);

 }
 
 
}
