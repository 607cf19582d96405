/*
 * Plays legacy clips by state number for keyboard testing. Key 1 returns to idle only when the
 * current state is listed in PlayerStateIDArray. Key 2 plays pick, and a coroutine turns it back
 * to idle after two seconds. Idle, walk, pick, throw and pull have clips; the other state numbers
 * would be stored without playing anything.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimationControll2 : MonoBehaviour {
	
	
	private const int Player_Idle  = 1;
	private const int Player_Walk  = 2;
	private const int Player_Pick = 3;
	private const int Player_Throw = 4;
	private const int Player_Pull = 5;
	private const int Player_Crouch = 6;
	private const int Player_Scare = 7;
	private const int Player_WearHat = 8;
	private const int Player_PutDownHat = 9;
	private const int Player_PickFlower = 10;
	private const int Player_RideOnBoat = 11;
	private int PlayerState;
	
	/// <summary>
	/// State numbers from which key 1 may return to idle; if the array is empty, key 1 does
	/// nothing.
	/// </summary>
	public int[] PlayerStateIDArray;
	
	
	void Start () {    
		SetPlayerAnimationState(Player_Idle);
	}
	
	void Update () {	
	}
	
	void FixedUpdate () {
		if (Input.GetKey(KeyCode.Alpha1) && System.Array.IndexOf(PlayerStateIDArray, PlayerState) >= 0){
			SetPlayerAnimationState(Player_Idle);
				}
		
		if (Input.GetKey(KeyCode.Alpha2) && PlayerState != Player_Pick){
			// GetKey is true on every step the key is held; pick and its timer start again only
			// once the timer has brought the state back.
			SetPlayerAnimationState(Player_Pick);
		}
		
	}
	
	void SetPlayerAnimationState(int state) {
	switch(state) {
			case Player_Idle:
					animation.Play("idle");
				break;
			case Player_Walk:
					animation.Play("walk");
				break;
			case Player_Pick:
					animation.Play("pick");
					StartCoroutine(WaitForAnimation(2,Player_Idle));//第一個參數為播放多久改變成其他動畫的秒數
				break;
			case Player_Throw:
					animation.Play("throw");
				break;
			case Player_Pull:
					animation.Play("pull");
				break;
				}
		PlayerState = state;
	}
	
	 /// <summary>
	 /// Waits Sec seconds, plays idle, then stores StateID. The pick case passes Player_Idle, so
	 /// the state ends at 1 and key 2 can start a new pick.
	 /// </summary>
	 IEnumerator WaitForAnimation(float Sec,int StateID) {
       yield return new WaitForSeconds(Sec);
			SetPlayerAnimationState(Player_Idle);
			PlayerState = StateID;
	 }
}
