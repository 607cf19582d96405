/*
 * Gives each vertex of this object's mesh its own cycling colour, so the tint ripples across the
 * surface.
 */
using UnityEngine;

public class ColorChangerVertex : MonoBehaviour {


	private Mesh mesh;
	private Color[] meshColors;

	void Start () {
		mesh = GetComponent<MeshFilter>().mesh;
		meshColors = new Color[mesh.vertices.Length];
	}
	
	// Update is called once per frame
	void Update () {
			for (int i=0; i<meshColors.Length; i++) {
			// The vertex's distance from the mesh's local origin sets its phase, so vertices at
			// equal distance share a colour.
			float randomOffset=(mesh.vertices[i]).magnitude;
			float r=Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad+randomOffset));
			float g=Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*0.45f+randomOffset));
			float b=Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad*1.2f+randomOffset));
			Color newColor=new Color(r,g,b);
			meshColors[i]=newColor;
			}
		mesh.colors=meshColors;
	}
}
