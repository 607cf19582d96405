// Stand-in for the NavMesh2D package's path query. Without the scenes no navigation mesh is baked,
// so the path is the straight one: the goal alone.
using System.Collections.Generic;
using UnityEngine;

public static class NavMesh2D
{
	public static List<Vector2> GetSmoothedPath(Vector2 start, Vector2 goal) => new List<Vector2> { goal };
}
