/*
 * Handles taps in the first level. A 2D point query under the cursor finds the tapped object, and
 * its tag decides whether to play a sound or spawn a splash, fish or flower. A wind sound repeats
 * in the background.
 */
using UnityEngine;
using System.Collections;

public class Level_1_Manager : MonoBehaviour {
	
	public Camera CurrentUseCamera;
	public Transform FlowerSpawnPos;
	public GameObject waterSplin;
	public GameObject fish;
	public GameObject WindSound;
	public GameObject Flower;

	public AudioClip Stone_On_Water;
	public AudioClip Wood_Boat_Sound;
	public AudioClip Eagle_Far_Mountain;

	public static int SplinAmount;
	public static int FlowerControll;

	private int RandomTime;
	private bool eagle_far_play;
	// Use this for initialization
	void Start () {

		// The interval is drawn once, so wind first plays after 5 seconds and then repeats at that
		// same interval of 20 to 35 seconds.
		InvokeRepeating("Wind", 5, Random.Range(20f,35f));

		eagle_far_play = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			
			RandomTime = Random.Range(0, 100);

				// A zero direction turns the cast into a point test at the cursor's world
				// position.
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

			if (hit.collider != null) 
			{
				// A splash is allowed only while SplinAmount is 0 or 1. A roll of 70 to 99 out of
				// 0 to 99 also spawns a fish, a 30 percent chance.
				if(hit.collider.tag == "lakeFix" && SplinAmount <= 1)
				{
					audio.PlayOneShot(Stone_On_Water);
					Instantiate(waterSplin, new Vector3(hit.point.x,hit.point.y + 0.1f,hit.collider.transform.position.z), Quaternion.Euler(30, 0, 0));
					SplinAmount++;

					if(RandomTime >= 70)
					{
						Instantiate(fish, new Vector3(hit.point.x,hit.point.y,hit.collider.transform.position.z), Quaternion.Euler(0, -90, 0));
					}

				}

				if(hit.collider.tag == "deco_boat" || hit.collider.tag == "boat")
				{
					audio.PlayOneShot(Wood_Boat_Sound);
				}

				if(hit.collider.tag == "FarMountain" && eagle_far_play == false)
				{
					audio.PlayOneShot(Eagle_Far_Mountain);
					eagle_far_play = true;
					StartCoroutine(WaitaudioPlay());
				}

				// Keeps at most one flower. CountObjectDestroy lowers FlowerControll in its
				// OnDestroy.
				if(hit.collider.tag == "tree" && FlowerControll < 1)
				{
					Instantiate(Flower, FlowerSpawnPos.position, Quaternion.identity);	
					FlowerControll += 1;
				}


			}
				
		}

	}

	void Wind()
	{
		WindSound.audio.Play();
	}

	IEnumerator WaitaudioPlay()
	{
		yield return new WaitForSeconds(Eagle_Far_Mountain.length);

		eagle_far_play = false;
	}
}
