/*
 * Raises the static BlackScreenToNext flag when a Player-tagged collider enters this trigger; this
 * class never clears the flag or reads nextLevel.
 */
using UnityEngine;

public class ToNext : MonoBehaviour {
	public int nextLevel;
	static public bool BlackScreenToNext;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter2D(Collider2D Player) {
		if (Player.tag == "Player") {
			BlackScreenToNext = true;
		}
	}

}
