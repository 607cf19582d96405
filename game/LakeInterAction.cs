/*
 * A left click on a collider tagged lake plays a splash sound and spawns a splash just above the
 * hit while SplinCount is 0 or 1; the first such click within OK units of the player also spawns a
 * fish.
 */
using UnityEngine;

public class LakeInterAction : MonoBehaviour {
	public GameObject waterSplin;
	public AudioClip Stone_On_Water;
	public GameObject fish;
	private Vector3 hittingPos;
	public static int SplinCount;
	public Transform player;
	public float OK;
	public static bool crouching;
	// Use this for initialization
	void Start () {
		
	}
	void Awake()
	{
		// Static flag reset on Awake so a reloaded scene can spawn a fish again.
		crouching = true;
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.tag == "lake")
				{
					if(SplinCount <= 1)
					{
						audio.PlayOneShot(Stone_On_Water);
						Instantiate (waterSplin,new Vector3(hit.point.x,hit.point.y+0.1f,hit.point.z),transform.rotation);
						SplinCount +=1;
						Debug.DrawLine(ray.origin, hit.point);
						if(Vector3.Distance(player.position,hit.point) <= OK && crouching)
						{
							Instantiate(fish,hit.point,Quaternion.Euler(0,-90f,0));
							crouching = false;
						}
					}
					
				}
			}
			
			
		}
	}
	
	void OnMouseDown()
	{

	}

}	
