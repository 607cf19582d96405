using UnityEngine;

public class ChangeScene : MonoBehaviour {
	public int SceneNum;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Loads scene SceneNum by build index as soon as the player enters the trigger.
	/// </summary>
	void OnTriggerEnter (Collider Player)
	{
		if(Player.tag == "Player")
			Application.LoadLevel(SceneNum);
	}
}
