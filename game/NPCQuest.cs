using UnityEngine;

public class NPCQuest : MonoBehaviour {
	bool PlayerAskNPC;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		PlayerAskNPC = true;

		if(PlayerAskNPC)
		{
			// Only counts of 1 or 2 produce a message; any other count prints nothing.
			if(pickUp.MedicineCount == 2)
			{
				print("got medicine");
			}
			if(pickUp.MedicineCount == 1)
			{
				print("not enough");
			}
		}
	}
}
