/*
 * Fields of the partial class Test, shared by its other parts.
 */
using UnityEngine;

public partial class Test
{
	private Camera g_camera;
	private Transform g_camTransform;
	private float cooldown;
	private GameObject effect;
	public GameObject MyEffect;
	public Vector3 ClickHintRotate;
}
