/*
 * Moves the boat toward targetPos each physics step at boatMoveSpeed. The speed rises by deltaTime
 * while the Fog emitter is off and falls while it is on. The bounds are checked before each
 * change, so the speed can end one step past them: with a maximum of 3 and a speed of 2.99, one
 * 0.02 step gives 3.01.
 */
using UnityEngine;

public class Scene03Boat : MonoBehaviour {
	
		public GameObject Fog;
		public Vector3	targetPos;
		
		public float SettingMaxSpeed;
		private float boatMoveSpeed;
		
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void FixedUpdate () {		
		
		transform.position = Vector3.MoveTowards(transform.position,targetPos,boatMoveSpeed*Time.deltaTime);

		if(Fog.particleEmitter.emit == false && boatMoveSpeed <= SettingMaxSpeed){
			boatMoveSpeed += Time.deltaTime;
		}
		
		if(Fog.particleEmitter.emit == true && boatMoveSpeed >=0){
			boatMoveSpeed -= Time.deltaTime;
		}
		
	}
	
}
