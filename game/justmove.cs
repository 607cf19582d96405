using UnityEngine;

public class justmove : MonoBehaviour {
	public bool starttrap;
	public Vector3 start;
	public Vector3 end;
	public Transform bloodmary;
	public float speed;
	public GameObject TIP;
	private float moved;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (starttrap) {
			// t counts from the click; with speed 0.5 the trap reaches end 2 s after it.
			moved += speed*Time.deltaTime;
			bloodmary.position = Vector3.Lerp(start,end,moved);
			Destroy(TIP);
				}
		if(starttrap && (bloodmary.position == end||Vector3.Distance(bloodmary.position,end)<=0.1f))
		{
			embark.OnBoat = false;
			starttrap = false;
		}
	}

	void OnMouseDown()
	{
		starttrap = true;
	}
}
