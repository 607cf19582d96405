/*
 * Swaps the held tool: the long pickaxe shows while the bell-pull flag is set and the player is
 * off the boat, otherwise the plain pickaxe. The two conditions are exact opposites, so exactly
 * one branch runs each frame.
 */
using UnityEngine;

public class PlayerItemControll : MonoBehaviour {
		
		public GameObject Sickle;
		public GameObject Axe;
		public GameObject pickaxe;
		public GameObject LongPickAxe;
		
	void Start () {
	
	}
	
	void Update () {
		if(bellring.PullBell && GoONBoat._BoatingState == false){
			LongPickAxe.SetActive(true);
			pickaxe.SetActive(false);
		}
		if(bellring.PullBell == false || GoONBoat._BoatingState == true){
			LongPickAxe.SetActive(false);
			pickaxe.SetActive(true);
		}
	}
}
