/*
 * Moves a bird that, once accumulated frame time reaches SettingTime, eases toward a stop point
 * and lands there. It then shows a still texture and chirps, and after a click while perched it
 * eases to a leave point and snaps back to its origin to repeat. FixedUpdate, OnMouseDown and two
 * coroutines share boolean flags, and WingsPlay and ChirpPlay keep each sound from restarting
 * every step.
 */
using UnityEngine;
using System.Collections;

public class TestBird : MonoBehaviour {

	public Transform bird;
	public Transform BirdStopPos;
	public Transform BirdLeavePos;
	public Transform OriginPos;

	public float BirdMoveSpeed;
	public float BirdLeaveSpeed;

	public int SettingTime;

	public AudioSource Wings;
	public AudioSource Chirp;

	public Texture2D birdStop;

	private AnimationControl BirdAnimation;
	private float TimeCount;
	private int BirdAmount;
	private bool StopOnTree;
	private bool LeaveTree;
	private bool OnTheTree;
	private bool WingsPlay;
	private bool ChirpPlay;
	
	// Use this for initialization
	void Start () {
	
		BirdAnimation = this.GetComponent<AnimationControl>();
	}
	
	// Update is called once per frame
	void Update () {
			
		
	}

	void FixedUpdate(){
		if(StopOnTree == false){
			TimeCount +=Time.deltaTime;
			if(TimeCount>=SettingTime){

				// Once the timer passes SettingTime, a new coroutine starts every physics step
				// until landing, because TimeCount is only cleared there.
				StartCoroutine(BirdMove());
				if(WingsPlay == false){
					Wings.Play();
					WingsPlay = true; 
				}

			}
		}
		if(Vector3.Distance(bird.position,BirdStopPos.position)<0.05f && StopOnTree == false){

			StopOnTree = true;
			WingsPlay = false;
			BirdAnimation.CancelInvoke("ChangeTexture");
			TimeCount = 0;
		}

		if(StopOnTree == true && ChirpPlay == false ){

			Chirp.Play();
			ChirpPlay = true;

			bird.renderer.material.SetTexture("Particle Texture",birdStop);
			bird.renderer.material.mainTexture = birdStop;

			StartCoroutine(BirdChirp());
		}


		if(LeaveTree == true ){

			bird.position = Vector3.Lerp(bird.position, BirdLeavePos.position,BirdLeaveSpeed * Time.deltaTime);
			// The repeating texture swap starts once while leaving, and the 0.05 arrival check
			// resets the bird to its start.
			if(!BirdAnimation.IsInvoking("ChangeTexture"))
				BirdAnimation.InvokeRepeating("ChangeTexture",0,0.08f);

			OnTheTree = false;

			if(WingsPlay == false){
				Wings.Play();
				WingsPlay = true; 
			}

		}
		if(Vector3.Distance(bird.position,BirdLeavePos.position)<0.05f){

			bird.position = OriginPos.position;
			LeaveTree = false;
			StopOnTree = false;
			WingsPlay = false;
		}


	}



	void OnMouseDown(){	
		// Clicks are ignored unless the bird is perched.
		if(StopOnTree == true){

			LeaveTree = true;
		}
	}

	IEnumerator BirdMove(){

		yield return null;

		// With speed 2 and deltaTime 0.02, each step covers 4% of the remaining gap, so the
		// approach slows near the end.
		bird.position = Vector3.Lerp(bird.position, BirdStopPos.position,BirdMoveSpeed * Time.deltaTime);
	}


	IEnumerator BirdChirp(){
		
		// Clearing ChirpPlay after 5 seconds makes the chirp repeat every 5 seconds while perched.
		yield return new WaitForSeconds(5);
		ChirpPlay = false;
	}



}
