/*
 * Logs one of four outcomes on each left click.
 */
using UnityEngine;

public class ProbabiltyTest : MonoBehaviour {
	
	
	void Start () {
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			RandomCaculate();
		}
	}
	
	void RandomCaculate(){
		int RandomI;
		
		// Integer Range(0,100) yields 0 to 99, giving a 40%, b 25%, c 20% and d 15%; for example,
		// 64 logs b and 65 logs c.
		RandomI = Random.Range(0,100);
			if(RandomI<=39){
				Debug.Log("i'm a");
			}
			else if(RandomI>39 && RandomI<= 64){
				Debug.Log("i'm b");
			}
			else if(RandomI>64 && RandomI<=84){
				Debug.Log("i'm c");
			}
			else{
				Debug.Log("i'm d");	
			}
			
			
 
	}
}
