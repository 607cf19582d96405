/*
 * Drives an RTS-style camera from the mouse: a left drag pans across the ground, the scroll wheel
 * zooms along the view direction, and a right drag orbits a pivot that lies distance ahead of the
 * camera. Zooming changes distance by the same amount the camera moved, so the orbit pivot stays
 * on the same point.
 */
using UnityEngine;


public class MouseOrbit_ForRTS_CSharp : MonoBehaviour {

	//相机缩放速度 
	public float ZoomSpeed = 10f;
	//相机平移速度 
	public float MovingSpeed = 0.5f;
	//相机围绕物体旋转速度 
	public float RotateSpeed =1f;
	//相机围绕物体旋转时的轨道半径 
	public float distance = 5.0f;
	
	void Start() {	


	
	}
	
	void Update() {

		// Only the yaw feeds the pan direction, so dragging moves the camera level with the ground
		// even when it is tilted down.
		if (Input.GetMouseButton(0))
        {
            //获取鼠标输入 
            float offsetX = Input.GetAxis("Mouse X") * MovingSpeed;
            float offsetY = Input.GetAxis("Mouse Y") * MovingSpeed;
            //偏移方向量是相对于摄像机平面的
            Quaternion rotation = Quaternion.Euler(0, this.transform.rotation.eulerAngles.y, 0);// 摄像机绕Y轴的旋转四元数 
            //平移摄像机位置 
            this.transform.position = rotation * new Vector3(-offsetX, 0, -offsetY) + this.transform.position;
		}


		//滑动鼠标滚轮让摄像机放大缩小 
        if (Input.GetAxis("Mouse ScrollWheel") != 0)
        {
            //获取鼠标滚轮滑动的值，滚轮滑动度数为正时摄像机缩小，滑动度数为负时摄像机放大
            float t = -Input.GetAxis("Mouse ScrollWheel") * ZoomSpeed;
            // Example: a scroll of +0.1 with ZoomSpeed 10 gives t = -1, so the camera moves 1 unit
            // forward and distance shrinks by 1.
            this.transform.Translate(new Vector3(0, 0, -t));
            distance += t;
        }

        if (Input.GetMouseButton(1))
        {
			float offsetX = Input.GetAxis("Mouse X") * RotateSpeed;
			float offsetY = -Input.GetAxis("Mouse Y") * RotateSpeed;

			//获取摄像机围绕观察的物体的中心点，也就是摄像机绕着转向的点
			Vector3 point = this.transform.rotation * new Vector3(0, 0, distance) + this.transform.position;
			// The pivot is found before rotating. Yaw turns about world up to keep the horizon
			// level, and pitch turns about the camera's own X axis.
			this.transform.Rotate(0, offsetX, 0, Space.World);
			this.transform.Rotate(offsetY, 0, 0);
			
			//设置摄像机位置
			this.transform.position = this.transform.rotation * new Vector3(0, 0, -distance) + point;
        }
        
    }
}
