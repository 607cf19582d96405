/*
 * Drives the main menu: buttons load scenes, quit, toggle music and swap two panels; two boats
 * shuttle back and forth; left clicks spawn flower particles on the tree area or birds on the
 * mountain area, each capped by how many are alive.
 */
using UnityEngine;
using System.Collections;
using System;

public class MainMenu : MonoBehaviour {
	public GameObject buttonStart;
	public GameObject buttonClose;
	public GameObject buttonBGM;
	public GameObject audioController;
	public GameObject boat01;
	public GameObject boat02;
	public GameObject buttonHide;
	public GameObject buttonBack;
	public GameObject BottonManager;
	public GameObject HideManager;
	public GameObject buttonGame1;
	public GameObject buttonGame2;
	public GameObject buttonGame3;
	public GameObject buttonGame4;
	public float boat01SailingTime = 5f;
	public float boat02SailingTime = 3f;
	public float boat01Speed;
	public float boat02Speed;
	
	public GameObject flowerParticle;
	public GameObject bird;
	public Transform flowerPoint;
	
	private byte flowerCount;
	private bool flowerCreatable = true;
	private bool birdCreatable = true;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonStart).onClick = GameStart;
		UIEventListener.Get(buttonClose).onClick = GameClose;
		UIEventListener.Get(buttonBGM).onClick = GameBGM;
		UIEventListener.Get(buttonHide).onClick = GameHide;
		UIEventListener.Get(buttonBack).onClick = BackMenu;
		
		UIEventListener.Get(buttonGame1).onClick = Game1;
		UIEventListener.Get(buttonGame2).onClick = Game2;
		UIEventListener.Get(buttonGame3).onClick = Game3;
		UIEventListener.Get(buttonGame4).onClick = Game4;
		
		// Each coroutine flips its boat's speed after the given seconds and then starts itself
		// again, so the boats reverse on a fixed period.
		StartCoroutine("Boat01SailingTime", boat01SailingTime);
		StartCoroutine("Boat02SailingTime", boat02SailingTime);
	
	}
	
	/// <summary>
	/// Boats move once per physics step; clicks are checked once per frame.
	/// </summary>
	void FixedUpdate()
	{
		// Translate moves along the boat's local x; multiplying by fixedDeltaTime makes the speed
		// units per second.
		boat01.transform.Translate(boat01Speed*Time.fixedDeltaTime, 0, 0);
		boat02.transform.Translate(boat02Speed*Time.fixedDeltaTime, 0, 0);
	}
	
	void Update()
	{
		ScreenClick();
	}
	
	IEnumerator Boat01SailingTime(float sec) {
		yield return new WaitForSeconds(sec);
		// Example: boat01Speed 2 with 5 seconds gives 5 seconds moving at +2, then 5 at -2, and so
		// on.
		boat01Speed *= -1;
        // Starting again by name with the same sec begins the next half-period.
        StopCoroutine("Boat01SailingTime");
        StartCoroutine("Boat01SailingTime", sec);
	}
	
	IEnumerator Boat02SailingTime(float sec) {
		yield return new WaitForSeconds(sec);
		boat02Speed *= -1;
        StopCoroutine("Boat02SailingTime");
        StartCoroutine("Boat02SailingTime", sec);
	}
	
	void GameStart(GameObject go) {
		// Start and the first game button both load scene index 1.
		Application.LoadLevel(1);
	}
	
	void GameClose(GameObject go) {
		Application.Quit();
	}
	
	void Game1(GameObject go) {
		Application.LoadLevel(1);
	}
	
	void Game2(GameObject go) {
		Application.LoadLevel(2);
	}
	void Game3(GameObject go) {
		Application.LoadLevel(3);
	}
	void Game4(GameObject go) {
		Application.LoadLevel(4);
	}
	
	
	void GameBGM(GameObject go){
		// The sprite name doubles as the music state: music_01 means playing, music_03 means
		// paused; any other name leaves both unchanged.
		if(buttonBGM.GetComponent<UISprite>().spriteName == "music_01") {
			audioController.audio.Pause();
			buttonBGM.GetComponent<UISprite>().spriteName = "music_03";
		}
		else if(buttonBGM.GetComponent<UISprite>().spriteName == "music_03") {
			audioController.audio.Play();
			buttonBGM.GetComponent<UISprite>().spriteName = "music_01";
		}
	}
	
	void GameHide(GameObject go) {
		// Hide and back swap which of the two panel objects is active.
		BottonManager.SetActive(false);
		HideManager.SetActive(true);
	}
	
	void BackMenu(GameObject go){
		BottonManager.SetActive(true);
		HideManager.SetActive(false);
	}
	
	void ScreenClick(){
		
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
			RaycastHit hit;
			
			if( Physics.Raycast(ray, out hit) ){
				GameObject[] aliveFlower = GameObject.FindGameObjectsWithTag("Flower");
				GameObject[] aliveBird = GameObject.FindGameObjectsWithTag("bird");
				// Caps count objects alive at click time, so a tree click with two flowers alive
				// still spawns a third.
				if(aliveFlower.Length >= 3){
					flowerCreatable = false;
				}
				else{
					flowerCreatable = true;
				}
				
				if(aliveBird.Length >= 3){
					birdCreatable = false;
				}
				else{
					birdCreatable = true;
				}
	
				// Only the first collider the ray hits is compared by name.
				if( hit.collider.name == "treeClickArea" && flowerCreatable ){
					print ("treeClickAreaHit");
					Vector3 hitPos = hit.point + new Vector3(0, -0.5f, 0);
					Instantiate(flowerParticle, hitPos, Quaternion.Euler (-90, 0, 0) );
				}
				else if( hit.collider.name == "mountainClickArea" && birdCreatable ){
					// One bird lands on the hit point and two more within half a unit on x and y,
					// so each click adds three.
					Instantiate(bird, hit.point, Quaternion.Euler(90, 180, 0));
					for(int i = 0; i < 2; i++){
						System.Random rnd = new System.Random(System.Guid.NewGuid().GetHashCode());
						double x = hit.point.x + (rnd.NextDouble()*2 - 1)/2;
						double y = hit.point.y + (rnd.NextDouble()*2 - 1)/2;
						
						Instantiate(bird, new Vector3((float)x, (float)y, hit.point.z), Quaternion.Euler(90, 180, 0));
					}

					
				}
			}
		}
	}
}
