using UnityEngine;

public class ChangeToNext : MonoBehaviour {
	public int LevelNumber;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Loads level LevelNumber by build index on player entry.
	/// </summary>
	void OnTriggerEnter(Collider Player)
	{
		if(Player.tag == "Player")
			Application.LoadLevel(LevelNumber);
	}
}
