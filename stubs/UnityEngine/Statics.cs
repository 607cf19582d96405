// Stand-in for UnityEngine's static services (Time, Input, Screen, Physics, Physics2D, Application,
// Debug) and small types. Input reads what the host set on Engine for the frame; the raycasts test
// the colliders' axis-aligned bounds.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
		/// <summary>One fixed step a frame, scaled.</summary>
		public static float deltaTime => fixedDeltaTime * timeScale;
		public static float time => (float)Engine.time;
		public static float timeSinceLevelLoad => (float)Engine.levelTime;
	}

	public enum KeyCode { None, A, Alpha1, Alpha2, Space, Mouse0, Mouse1 }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.mousePosition;
		public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.WasHeld(key);
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKeyDown(key);
		public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => !GetMouseButton(button) && Engine.WasHeld(KeyCode.Mouse0 + button);
		/// <summary>Fire1 is the left button; no other virtual button is set up.</summary>
		public static bool GetButtonDown(string name) => name == "Fire1" && GetMouseButtonDown(0);
		/// <summary>
		/// An axis name not set for the frame reads 0 here, unlike Unity, which throws for an
		/// undefined axis.
		/// </summary>
		public static float GetAxis(string name) => Engine.axes.TryGetValue(name, out float v) ? v : 0;
		public static bool anyKey => Engine.held.Count > 0;
		public static int touchCount => Engine.touches.Count;
		public static Touch GetTouch(int index) => Engine.touches[index];
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 600, where Unity reports the real screen size.
		/// </summary>
		public static int width => 960;
		public static int height => 600;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
		public Transform transform => collider != null ? collider.transform : null;
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		public Collider2D collider;
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider whose bounds the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			float best = float.MaxValue;
			foreach (var c in Engine.Colliders<Collider>())
			{
				Bounds b = c.bounds;
				// near starts at 0, so a ray starting inside the bounds hits at distance 0, unlike
				// Unity, which skips colliders that contain the origin.
				float near = 0, far = float.MaxValue;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
					float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
					float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z, hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
					if (Math.Abs(d) < 1e-9) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && near < best)
				{
					best = near;
					hit = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
				}
			}
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the enabled 2D collider holding the point, nearest the camera first.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// The direction is ignored: only colliders holding the origin are found, unlike
			// Unity's cast along it.
			var c = Engine.Colliders<Collider2D>().Where(x => x.bounds.min.x <= origin.x && origin.x <= x.bounds.max.x && x.bounds.min.y <= origin.y && origin.y <= x.bounds.max.y)
				.OrderBy(x => x.transform.position.z).FirstOrDefault();
			return new RaycastHit2D { point = origin, collider = c };
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static void LoadLevel(int index)
		{
			if (Engine.pendingLevel < 0) Engine.pendingFrame = Engine.frame;
			Engine.pendingLevel = index;
		}
		public static bool isLoadingLevel => Engine.pendingLevel >= 0;
		public static int loadedLevel => Engine.loadedLevel;
		public static void Quit() => Engine.quitCalled = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());
		public static void LogWarning(object message) => Log(message);
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : -1;
	}

	public enum WrapMode { Default, Once, Loop }
	public enum Space { World, Self }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
