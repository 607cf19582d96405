/*
 * Lets the player pick up a stone by clicking it. While TestMove reports a held stone, the stone
 * snaps to stonecatch. Once checkstone is set and the player is off the boat, the hint star is
 * removed and the flystone target and its collider are switched on.
 */
using UnityEngine;

public class catchthisstone : MonoBehaviour {
	public static bool checkstone = false;
	public static bool pickUpStone = false;
	public Transform manPlayer;
	public GameObject BellRingRing;
	public GameObject hintStar;
	public float StoneToPlayerDistance;
	flystone flystone;
	bool BothDistance;
	bool StoneHasBeenPick = false;
	public GameObject stonecatch;
	public void Awake()
	{
		flystone = BellRingRing.GetComponent<flystone> ();
	}

	void Start () {
		// flystone is fetched in Awake so it can be switched off here until the stone is picked.
		flystone.enabled = false;
	}	

	void Update () {

		if (TestMove.HaveStoneState) 
		{
			transform.position = stonecatch.transform.position;
		}
		    
		if(checkstone == true && GoONBoat._BoatingState == false)
        	{
			Destroy(hintStar);
			flystone.enabled = true;
			flystone.collider.enabled = true;
			// pickUpStone is raised only on the first frame this branch runs.
			if(StoneHasBeenPick == false){StoneHasBeenPick = true;pickUpStone = true;}
		}		
	}
		
	void OnMouseDown()
	{	
		checkstone = true;
	}
}
