/*
 * When an object tagged Player enters this trigger, the bridge breaks. A shared static flag is
 * raised, the player is handed to physics so it falls, and the break animation plays on the next
 * physics step.
 */
using UnityEngine;

public class Broken : MonoBehaviour {

	public GameObject WoodScrap;
	public Transform PlayerTrans;
	public Transform Bridge;
	public Transform BridgeCollider;

	public AudioClip BrokeSound;
	public AudioClip Scream;

	public static bool BridgeBroke;

	private bool thisBridge;
	private bool animationPlay;

	void Awake()
	{
		BridgeBroke = false;	
	}
	// Use this for initialization
	void Start () {
	
	}

	void FixedUpdate()
	{
		// animationPlay latches after the first play, so the animation starts once even though
		// thisBridge stays true.
		if(thisBridge == true && animationPlay == false)
		{
			Bridge.animation.Play("broke");
			animationPlay = true;
		}
	}
	void OnTriggerEnter2D(Collider2D Player)
	{
		if(Player.tag == "Player")
		{
			BridgeBroke = true;
			thisBridge = true;
			audio.PlayOneShot(BrokeSound);
			audio.PlayOneShot(Scream);
			PlayerTrans.gameObject.GetComponent<TestMovingCancelled>().enabled = false;
			// A non-kinematic body lets gravity act. Making the bridge collider a trigger lets the
			// player drop through it.
			PlayerTrans.gameObject.rigidbody2D.isKinematic = false;
			PlayerTrans.gameObject.animation.Play("falling");
			BridgeCollider.collider2D.isTrigger = true;

			Instantiate(WoodScrap,new Vector3(transform.position.x,transform.position.y - 0.5f, transform.position.z),Quaternion.Euler(-180, 0, 0));

		}										
	}										
}
