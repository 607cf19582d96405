using UnityEngine;

public class NewChangeToNext : MonoBehaviour {
	
	
	public Transform player;
	public float Spacing;
	public static bool blacknext;
	
	// Use this for initialization
	void Start () {
	
	}
	void Awake()
	{
		blacknext = false;
	}
	// Update is called once per frame
	void Update () {
		// Once the player comes within Spacing, blacknext stays true until the next load resets
		// it.
		if(Vector3.Distance(transform.position,player.position) <= Spacing)
		{
			blacknext = true;
		}
	}
}
