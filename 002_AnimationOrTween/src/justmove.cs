using UnityEngine;

public class justmove : MonoBehaviour {
	public bool starttrap;
	public Vector3 start;
	public Vector3 end;
	public Transform bloodmary;
	public float speed;
	public GameObject TIP;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (starttrap) {
			// t comes from Time.time since startup, not since the click; with speed 0.5 the trap
			// sits at end from second 2 on.
			bloodmary.position = Vector3.Lerp(start,end,speed*Time.time);
			Destroy(TIP);
				}
		if(bloodmary.position == end||Vector3.Distance(bloodmary.position,end)<=0.1f)
		{
			embark.OnBoat = false;
		}
	}

	void OnMouseDown()
	{
		starttrap = true;
	}
}
