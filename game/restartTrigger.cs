using UnityEngine;

public class restartTrigger : MonoBehaviour {
	
	public int LevelNum;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
void OnTriggerEnter(Collider player)
{
	if (player.tag == "Player") 
	{
		// Any Player-tagged collider entering reloads scene LevelNum.
		Application.LoadLevel(LevelNum);
	}	
}
}
