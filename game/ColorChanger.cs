/*
 * Gives every vertex of this object's mesh one shared colour that cycles over time.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour {
	private Mesh mesh;
	private Color[] meshColors;

	void Start () {
		mesh = GetComponent<MeshFilter>().mesh;
		meshColors = new Color[mesh.vertices.Length]; 


	}
	
	// Update is called once per frame
	void Update () {
		// Distance from the world origin shifts the phase, so objects in different places cycle
		// out of step. The absolute sine keeps each channel in 0..1.
		float randomOffset=transform.position.magnitude/3f;
		float r=Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad+randomOffset));
		float g=Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*0.45f+randomOffset));
		float b=Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*1.2f+randomOffset));
		Color newColor=new Color(r,g,b);
		for (int i=0; i<meshColors.Length; i++) {
			meshColors[i]=newColor;
		}
		mesh.colors=meshColors;
	}
}
