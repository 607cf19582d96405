using UnityEngine;

/// <summary>
/// Logs how far this object moved each frame.
/// </summary>
public class DeltaPosition : MonoBehaviour {
	private Vector3 lastPosition;
	// Use this for initialization
	void Awake () {
		lastPosition = transform.position;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		print(transform.position - lastPosition);
		lastPosition = transform.position;
	}
}
