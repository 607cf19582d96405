using UnityEngine;

public class CutTreeDown : MonoBehaviour {
	public static int CutDownTreeCount;
	public static bool GotoChopTree;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(pickUpAxe._AxeHasBeenPicked == true  && CutDownTreeCount >= 5)
		{
			// Falls to 90° at 10° per second after five chops with the axe held.
			if(transform.eulerAngles.z<90)
			{
				transform.Rotate(0,0,10*Time.deltaTime);
			}
		}
	}
	
	void OnMouseDown()
	{
		if(pickUpAxe._AxeHasBeenPicked == true)
		{
			GotoChopTree = true;
		}
	}
}
