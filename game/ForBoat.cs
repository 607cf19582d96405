/*
 * Moves a boat toward a stop point each physics step. Once the boat arrives, it latches so it
 * stays put and raises the shared static boatStop flag.
 */
using UnityEngine;

public class ForBoat : MonoBehaviour {

	private const int Boat_Auto = 1;
	private const int Boat_Idle = 2;
	private const int Boat_Controll = 3;


	public Transform boat;
	public Transform player;
	public Transform StopPos;
	public float BoatSpeed;

	public static bool boatStop;
	private int BoatState;
	private bool boatInControll;

	private Vector2 ClickPosition;
	void Awake()
	{
		boatStop = false;
	}
	// Use this for initialization
	void Start () {
		SetBoatState(Boat_Auto);
	}

	void FixedUpdate()
	{
		// MoveTowards never overshoots. Within 0.2 units the else branch latches boatInControll,
		// and this code never moves the boat again.
		if(Vector2.Distance(boat.position, StopPos.position) >= 0.2f && boatInControll == false){
			SetBoatState(Boat_Auto);
		}
		else{

			boatInControll = true;
			boatStop = true;
		}

	}

	void SetBoatState(int state)
	{
		switch(state)
		{
			case Boat_Auto:
				boat.position = Vector2.MoveTowards(boat.position, StopPos.position, BoatSpeed * Time.deltaTime);
			break;

			case Boat_Idle:

			break;

			case Boat_Controll:
			
			break;
		}
	}
}
