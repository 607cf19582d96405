/*
 * Pans a camera transform at a fixed speed while the left mouse button is held, in the direction
 * the mouse moves on each axis, and stops at the Left, Right, Bottom and Top limits.
 */
using UnityEngine;

public class TestDragCamera : MonoBehaviour {
	
	public Transform CameraTransform;
	
	public float Top;
	public float Bottom;
	
	public float Right;
	public float Left;
	
	public float MoveSpeed;
	
	private float XdeltaPos;
	private float YdeltaPos;
	void Start () {
	
	}
	
	// Update is called once per frame
void Update ()
{
	if(Input.GetMouseButton(0))
	{
		XdeltaPos = Input.GetAxis("Mouse X");
		YdeltaPos = Input.GetAxis("Mouse Y");
		// Only the sign of the mouse delta counts, so drag speed does not change pan speed. Each
		// limit is tested before the move, so the camera can pass a limit by up to one step.
		if(XdeltaPos < 0)
		{
			if(CameraTransform.position.x > Left)
			{
				CameraTransform.position += Vector3.left * MoveSpeed * Time.deltaTime;
			}
		}
		if(XdeltaPos > 0)
		{
			if(CameraTransform.position.x < Right)
			{
				CameraTransform.position += Vector3.right * MoveSpeed * Time.deltaTime;
			}
		}
		if(YdeltaPos < 0)
		{
			if(CameraTransform.position.y > Bottom)
			{
				CameraTransform.position += Vector3.down * MoveSpeed * Time.deltaTime;
			}
		}
		if(YdeltaPos > 0)
		{
			if(CameraTransform.position.y < Top)
			{
				CameraTransform.position += Vector3.up * MoveSpeed * Time.deltaTime;
			}
		}
	}
	print(XdeltaPos);
	print(YdeltaPos);
}
	
	void OnMouseDrag()
	{
	}
}
