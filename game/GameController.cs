/*
 * Wires three buttons: pause shows the pause panel, hides the pause button and freezes time;
 * continue reverses that; back loads scene 0.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public GameObject buttonPause;
	public GameObject buttonContinue;
	public GameObject buttonBack;
	public GameObject pauseManager;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buttonPause).onClick = GamePause;
		UIEventListener.Get(buttonContinue).onClick = GameContinue;
		UIEventListener.Get(buttonBack).onClick = BackMenu;
		
	}
	
	void GamePause(GameObject go) {
		pauseManager.SetActive(true);
		buttonPause.SetActive(false);
		
		Time.timeScale = 0;
	}
	
	void GameContinue(GameObject go) {
		pauseManager.SetActive(false);
		buttonPause.SetActive(true);
		
		Time.timeScale = 1;
	}
	
	void BackMenu(GameObject go) {
		Application.LoadLevel(0);
		
		// Time.timeScale is global, so it must be reset here or the next scene would stay frozen.
		Time.timeScale = 1;
	}
}
