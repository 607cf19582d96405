/*
 * Moves an orthographic camera that zooms toward ZoomTarget by scroll wheel or two-finger pinch,
 * can follow that target, and keeps the view inside the Bound collider. Each physics step first
 * turns scroll input into zoom flags. It then applies mouse or pinch zoom, and each of these
 * recentres the camera on the target before resizing. Last, it eases toward the target and clamps
 * the position. The bounds are read once in Start, so Bound needs a collider by then, and moving
 * it later does not change the limits.
 */
using UnityEngine;

public class TestDragAndRollInOutCamera : MonoBehaviour {
	
	public bool MouseZoom;
	public bool TouchZoom;
	
	public Transform ZoomTarget;
	
	public float cameraSizeMin;
	public float cameraSizeMax;
	
	public Camera CurrentCamera;
	
	private Vector3 dragOrigin;
	
	private Vector3 ZoomTargetPos;
	
	/// <summary>
	/// The scroll wheel sets these flags and nothing clears them, so one scroll tick keeps zooming
	/// every step until the size limit is reached. Scrolling the other way swaps which flag is set.
	/// </summary>
	private bool ZoomIn;
	private bool ZoomOut;
	
	public bool IsFollowing;
	
	public Vector2 Margin;
	public Vector2 Smoothing;
	
	public Transform Bound;
	
	public string CameraValue = "Camera Value";
	
	private Vector3 _min;
	private Vector3 _max;
	void Start () {
		_min = Bound.collider.bounds.min;
		_max = Bound.collider.bounds.max;
	}
	
	void FixedUpdate ()
	{
		if(MouseZoom)
		{
			if(Input.GetAxis("Mouse ScrollWheel") > 0)
			{
				ZoomIn = true;
				ZoomOut = false;
			}
			if(Input.GetAxis("Mouse ScrollWheel") < 0)
			{
				ZoomOut = true;
				ZoomIn = false;
			}
		}
		
		//Orthographic Zoom
		if(MouseZoom)
		{
			if(ZoomIn)
			{
				// The test comes before the step, and there is no clamp here, so the size can end
				// up to one step past cameraSizeMin or cameraSizeMax.
				if(camera.orthographicSize > cameraSizeMin)
				{
					ZoomTargetPos = new Vector3(ZoomTarget.position.x,ZoomTarget.position.y,camera.transform.position.z);
					dragOrigin = camera.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,camera.transform.position.z));
					// dragOrigin is the world point at the screen centre, and adding target minus
					// centre puts the target in the middle of the view. Example: with the target
					// at x 5 and the centre at x 2, the camera moves +3 in x.
					transform.position = new Vector3(transform.position.x + (ZoomTargetPos.x - dragOrigin.x), transform.position.y + (ZoomTargetPos.y - dragOrigin.y), camera.transform.position.z);
					camera.orthographicSize -= 2 * Time.deltaTime;
				}
			}
			if(ZoomOut)
			{
				if(camera.orthographicSize < cameraSizeMax)
				{
					ZoomTargetPos = new Vector3(ZoomTarget.position.x,ZoomTarget.position.y,camera.transform.position.z);
					dragOrigin = camera.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,camera.transform.position.z));
					transform.position = new Vector3(transform.position.x + (ZoomTargetPos.x - dragOrigin.x), transform.position.y + (ZoomTargetPos.y - dragOrigin.y), camera.transform.position.z);
					camera.orthographicSize += 2 * Time.deltaTime;
				}
			}
		}
		if(TouchZoom && Input.touchCount == 2)
		{
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			
			// Subtracting deltaPosition gives where each finger was on the previous frame.
			Vector2 touchZeroPreviousPosition = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePreviousPosition = touchOne.position - touchOne.deltaPosition;
			
			float previousTouchDeltaMagnitude = (touchZeroPreviousPosition - touchOnePreviousPosition).magnitude;
			float touchDeltaMagnitude = (touchZero.position - touchOne.position).magnitude;
			
			// The result is positive when the fingers move closer, which grows the size and so
			// zooms out. Example: a distance of 200 before and 150 now gives +50, which is then
			// scaled by deltaTime.
			float deltaMagnitudeDiff = previousTouchDeltaMagnitude - touchDeltaMagnitude;
			
			if(camera.isOrthoGraphic)
			{
				if(camera.orthographicSize < cameraSizeMax || camera.orthographicSize > cameraSizeMin)
				{
					ZoomTargetPos = new Vector3(ZoomTarget.position.x,ZoomTarget.position.y,camera.transform.position.z);
					dragOrigin = camera.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,camera.transform.position.z));
					transform.position = new Vector3(transform.position.x + (ZoomTargetPos.x - dragOrigin.x), transform.position.y + (ZoomTargetPos.y - dragOrigin.y), camera.transform.position.z);
					camera.orthographicSize += deltaMagnitudeDiff * Time.deltaTime;
					
					// For pinch zoom, this clamp is what keeps the size between the two limits.
					camera.orthographicSize = Mathf.Clamp(camera.orthographicSize, cameraSizeMin, cameraSizeMax);
				}
			}
		}
		//Camera Follow
		float x = transform.position.x;
        float y = transform.position.y;
		
		if(IsFollowing)
		{
			// Margin is a dead zone: the camera only eases toward the target once it is more than
			// Margin away on that axis. Each step it then covers the fraction Smoothing times
			// deltaTime of the gap.
			if (Mathf.Abs(x - ZoomTarget.position.x) > Margin.x)
            	x = Mathf.Lerp(x, ZoomTarget.position.x, Smoothing.x * Time.deltaTime);
        	if (Mathf.Abs(y - ZoomTarget.position.y) > Margin.y)
            	y = Mathf.Lerp(y, ZoomTarget.position.y, Smoothing.y * Time.deltaTime);
		}
        // orthographicSize is half the view height, so multiplying it by aspect gives half the
        // width. Example: size 5 and aspect 1.6 give a half-width of 8. With bounds from x 0 to
        // 30, the centre is then held between 8 and 22.
        var cameraHalfWidth = CurrentCamera.orthographicSize * 2 * CurrentCamera.aspect / 2;
        x = Mathf.Clamp(x, _min.x + cameraHalfWidth, _max.x - cameraHalfWidth);
        y = Mathf.Clamp(y, _min.y + CurrentCamera.orthographicSize, _max.y - CurrentCamera.orthographicSize);
        transform.position = new Vector3(x, y, transform.position.z);

	}
}
