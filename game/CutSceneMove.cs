/*
 * Runs a fishing cutscene. The character walks to SettingPos and sits; once in the fishing state,
 * a 5-second timer raises a bite, and a 3-second timer ends it. During a bite, one click plays the
 * catch and rolls for a fish. The timers set GameState_OnBait from timer threads, and Update reads
 * it each frame. SitFinish, FishFinish and StandAndBack advance the state when passed the matching
 * state number. A catch makes the character stand, then walk back to SettingBackPos.
 */
using UnityEngine;
using System.Timers;

public class CutSceneMove : MonoBehaviour {
	public Vector3 SettingPos;
	public Vector3 SettingBackPos;
	public float Speed;
	
	/// <summary>
	/// Holds one of the constants below; Update compares it with &lt; and &gt;=, so their numeric
	/// order matters.
	/// </summary>
	private int PlayerState;
	
	private const int Player_Stand = -1;
	private const int Player_Idle = 0;
	private const int Player_Walk = 1;
	private const int Player_Sit = 2;
	private const int Player_Fishing = 3;
	private const int Player_Fish = 4;
	
	private int RandomID;
	private int ClickCount;
	private int FishCount;
	private float TimeCount;
	
	private bool GameState_OnBait;
	private bool GetFish;
	
	private Timer TimerCount;
	private Timer OnBaitTime;
	
	// Use this for initialization
	void Start () {
		animation["sit"].wrapMode = WrapMode.Loop;
		animation["fishing"].speed = 0.25f;
		
		// Intervals are in milliseconds: 5 s until a bite, then a 3 s bite window. Neither timer
		// runs until Start is called.
		TimerCount = new Timer(5*1000);
		TimerCount.Elapsed += new ElapsedEventHandler(TimerFishing);
		
		OnBaitTime = new Timer(3*1000);
		OnBaitTime.Elapsed += new ElapsedEventHandler(BaitingTime);
	}
	
	// Update is called once per frame
	void Update () {
		print(ClickCount);
		
		// Copying the current height keeps the walk horizontal and lets the != test end once x and
		// z match.
		SettingPos.y = transform.position.y;
		
		if(transform.position != SettingPos)
		{
			transform.position = Vector3.MoveTowards(transform.position,SettingPos,Speed*Time.deltaTime);
			transform.LookAt(new Vector3(SettingPos.x, transform.position.y, SettingPos.z));
			SetPlayerState(Player_Walk);
		}
		
		// The character sits only if it is still below the fishing state and no bite is on; after
		// a walk back (state Walk, 1), it sits again.
		if(Vector3.Distance(transform.position,SettingPos)<=0.01f && PlayerState < Player_Fishing && GameState_OnBait == false)
		{
			SetPlayerState(Player_Sit);
		}
		
		// While a bite is on, the wait timer stops and the window timer runs; its callback ends
		// the bite.
		if(GameState_OnBait == true)
		{
			TimerCount.Stop();
			OnBaitTime.Start();
			
			
			
			// ClickCount allows one click per bite, and FishFinish lowers it again.
			if(ClickCount<1)
			{
				TIPuse.cutoffcheck = 1;
				if(Input.GetMouseButtonDown(0))
				{
					TIPuse.cutoffcheck = 2;
					SetPlayerState(Player_Fish);
					ClickCount++;
					FishCount++;
					RandomCaculate();
				}
			}
		}
		
		// Fishing without a bite resumes the 5-second wait.
		if(GameState_OnBait == false && PlayerState >= Player_Fishing)
		{
			TimerCount.Start();
			OnBaitTime.Stop();
		}
		
		if(GetFish == true)
		{
			SetPlayerState(Player_Stand);
		}
	}
	
	private void SetPlayerState(int state)
	{
		switch(state)
		{
		case Player_Idle:
			print("idle");
			animation.Play("Idle");
			break;
		
		case Player_Walk:
			animation.Play("walk");
			print("walk");
			break;
		
		case Player_Sit:
			animation.Play("sit");
			print("sit");
			break;
		
		case Player_Fishing:
			animation.Play("fishing");
			print("fishing");
			break;
		
		case Player_Fish:
			animation.Play("fish");
			print("fish");
			break;
		
		case Player_Stand:
			animation.Play("stand");
			print("stand");
			break;
		}
		
		PlayerState = state;
	}
	
	/// <summary>
	/// Called with Player_Fishing, it switches from sitting to fishing and starts the wait for the
	/// first bite.
	/// </summary>
	private void SitFinish(int finish)
	{
		if(finish == Player_Fishing)
		{
			SetPlayerState(Player_Fishing);
			TimerCount.Start();
		}
	}
	
	/// <summary>
	/// After the catch clip it returns to fishing, frees the click slot and clears the bite, so the
	/// wait timer restarts in Update.
	/// </summary>
	private void FishFinish(int fishFinish)
	{
		if(fishFinish == Player_Fish)
		{
			SetPlayerState(Player_Fishing);
			ClickCount--;
			GameState_OnBait = false;
		}
	}
	
	/// <summary>
	/// It sends the character back to SettingBackPos and clears GetFish, so Update stops forcing
	/// the stand clip.
	/// </summary>
	private void StandAndBack(int GotFish)
	{
		if(GotFish == Player_Stand)
		{
			SettingPos = SettingBackPos;
			SetPlayerState(Player_Walk);
			GetFish = false;
		}
	}
	
	private void RandomCaculate()
	{
		// Integer Range excludes 100, so RandomID is 0 to 99. The first roll catches on 80 to 99
		// (20%), the second on 70 to 99 (30%), and the third and later on 30 to 99 (70%).
		RandomID = Random.Range (0,100);
		
		if(FishCount <= 1)
		{
			if(RandomID <=79)
			{
				GetFish = false;
			}
			else
				GetFish = true;
		}
		
		if(FishCount == 2)
		{
			if(RandomID <= 69)
			{
				GetFish = false;
			}
			else
				GetFish = true;
		}
		
		if(FishCount >= 3)
		{
			if(RandomID <= 29)
			{
				GetFish = false;
			}
			else
				GetFish = true;
		}
	}
	
	/// <summary>
	/// This runs on a timer thread and only sets a flag for Update to act on.
	/// </summary>
	private void TimerFishing(object source, ElapsedEventArgs e)
	{
		print("Bait");
		GameState_OnBait = true;
	}
	
	private void BaitingTime(object source, ElapsedEventArgs e)
	{
		GameState_OnBait = false;
	}
	
	/// <summary>
	/// Disposing the timers stops their callbacks once the object is gone.
	/// </summary>
	void OnDestroy()
	{
		TimerCount.Dispose();
		OnBaitTime.Dispose();
	}
}
