using UnityEngine;
using System.Collections;

public class Game2Manager : MonoBehaviour {
	
	public GameObject houselight;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("UpdateCoroutine");
	}
	
	/// <summary>
	/// Clicks are polled once per frame, as in Update.
	/// </summary>
	IEnumerator UpdateCoroutine() {
		while(true) {
			
			if( Input.GetMouseButtonDown(0) ) {
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hitInfo;
				
				if( Physics.Raycast(ray, out hitInfo) )
				{
					if( hitInfo.collider.name == "HouseCollider" )
					{
						// Each click on the house collider flips the light on or off.
						if ( houselight.activeSelf == true )
							houselight.SetActive(false);
						else if ( houselight.activeSelf == false )
							houselight.SetActive(true);
					}
						
				}
			
			}
			yield return null;
		}
	}
}
