/*
 * Handles a click on the bell. It acts only once PullPOLE.mission2clean is set and the player
 * holds no stone. It then allows the boat to be pulled, and if the stone was thrown or flystone1
 * is unset, it rings the bell, plays its sound and hides the hint star.
 */
using UnityEngine;

public class bellring : MonoBehaviour {
	public static bool PullBell = false;
	public static bool _CanPullBoat = false;
	public AudioClip ship_bell;
	public Transform pickaxe;
	public Transform bell;
	public GameObject hintstar;
	public float pickaxe_scaleY;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown()
	{
		if (PullPOLE.mission2clean && !TestMove.HaveStoneState) 
		{
			// This is raised on every qualifying click, even when the bell does not ring.
			_CanPullBoat = true;
            	if(!flystone.flystone1 || PlayerAnimationControll.StoneHasBeenThrow)
			{
				PullBell = true;
				_CanPullBoat = true;
			}

			// PullBell is static and stays true, so once set, later clicks ring the bell again.
			if(PlayerAnimationControll.StoneHasBeenThrow || PullBell)
			{
				animation.Play("bell");
				hintstar.SetActive(false);
				audio.PlayOneShot(ship_bell);
			}
		}
	}
}
