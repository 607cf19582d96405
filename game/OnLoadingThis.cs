using UnityEngine;

public class OnLoadingThis : MonoBehaviour {
	public int SceneID;
	public static bool StartLevel;
	void Awake(){
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sets the static StartLevel when the loaded scene index matches SceneID.
	/// </summary>
	void OnLevelWasLoaded(int level){
		
		if(level == SceneID){
			StartLevel = true;
		}
	}
}
