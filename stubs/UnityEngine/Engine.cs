// Stand-in for the Unity engine's player loop. It runs frames for a host (the start program or a
// test), which builds the GameObjects with the real scripts, sets their fields and the input, and
// calls Engine.Frame. No rendering and no physics simulation: bounds meet or they don't.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invoked> invokes = new List<Invoked>();
		static readonly HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double time, levelTime;
		internal static bool inFrame;
		internal static int frame, pendingLevel = -1, pendingFrame, loadedLevel;
		static Component mouseTarget;
		static HashSet<KeyCode> wasHeld = new HashSet<KeyCode>();

		/// <summary>Input for the coming frame: the mouse, the keys and buttons held, the axes and touches.</summary>
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();
		/// <summary>Set when a script calls Application.Quit.</summary>
		public static bool quitCalled;

		internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public double due; public int dueFrame; public bool stopped; }
		internal class Invoked { public MonoBehaviour owner; public string name; public double due; public float rate; }

		/// <summary>Clears the scene, time and input before a new run.</summary>
		public static void Reset()
		{
			scene.Clear(); destroys.Clear(); routines.Clear(); invokes.Clear(); contacts.Clear();
			held.Clear(); wasHeld.Clear(); axes.Clear(); touches.Clear();
			time = levelTime = 0; frame = loadedLevel = 0; pendingLevel = -1;
			Time.timeScale = 1; mousePosition = Vector3.zero; mouseTarget = null; quitCalled = false;
		}

		/// <summary>A GameObject outside the scene, for Instantiate to clone.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>Runs n frames.</summary>
		public static void Frame(int n = 1)
		{
			for (int i = 0; i < n; i++) OneFrame();
		}

		static void OneFrame()
		{
			inFrame = true;
			frame++;
			foreach (var go in Live()) Awake(go);
			foreach (var b in Behaviours()) if (!b.started && IsLive(b)) { b.started = true; Call(b, "Start", null); }
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs once per frame here, while Unity runs it as many times as fixed
				// steps fit in the elapsed time, possibly none.
				foreach (var b in Behaviours()) if (b.started && IsLive(b)) Call(b, "FixedUpdate", null);
				Contacts();
			}
			Mouse();
			foreach (var b in Behaviours()) if (b.started && IsLive(b)) Call(b, "Update", null);
			foreach (var r in routines.ToList())
			{
				if (r.stopped || r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) r.stopped = true;
				else if (frame >= r.dueFrame && time + 1e-6 >= r.due) Step(r);
			}
			routines.RemoveAll(r => r.stopped);
			foreach (var i in invokes.ToList())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (time + 1e-6 < i.due || !i.owner.gameObject.activeInHierarchy) continue;
				if (i.rate < 0) invokes.Remove(i); else i.due += Math.Max(i.rate, 1e-4);
				Call(i.owner, i.name, null);
			}
			foreach (var d in destroys.ToList()) if (time + 1e-6 >= d.due) { destroys.Remove(d); DestroyNow(d.obj); }
			time += Time.deltaTime;
			levelTime += Time.deltaTime;
			// Loading a level only changes loadedLevel and sends OnLevelWasLoaded; every object
			// stays, unlike Unity, which destroys those not marked DontDestroyOnLoad.
			if (pendingLevel >= 0 && frame > pendingFrame)
			{
				loadedLevel = pendingLevel;
				pendingLevel = -1;
				levelTime = 0;
				foreach (var b in Behaviours()) if (IsLive(b)) Call(b, "OnLevelWasLoaded", loadedLevel);
			}
			wasHeld = new HashSet<KeyCode>(held);
			inFrame = false;
		}

		static IEnumerable<GameObject> Live() => scene.Where(g => g.inScene && g.activeInHierarchy).ToList();
		static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		static bool IsLive(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		internal static void Awake(GameObject go)
		{
			if (!go.inScene || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToList()) if (!c.awoken) { c.awoken = true; Call(c, "Awake", null); }
			foreach (var child in go.transform.children.ToList()) Awake(child.gameObject);
		}

		/// <summary>Calls a method by name, public or not, with its one argument or none, as SendMessage does.</summary>
		internal static object Call(Component target, string name, object arg, bool raw = false)
		{
			var key = (target.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = target.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => arg == null ? x.GetParameters().Length : -x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return null;
			try
			{
				var ps = m.GetParameters();
				object result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg == null ? null : Convert(arg, ps[0].ParameterType) });
				if (result is IEnumerator e && !raw) StartRoutine((MonoBehaviour)target, null, e);
				return result;
			}
			catch (TargetInvocationException ex)
			{
				// What a script throws is written out and the frame goes on, as in Unity.
				Console.Error.WriteLine(ex.InnerException);
				return null;
			}
		}
		static object Convert(object arg, Type type) => type.IsInstanceOfType(arg) || !(arg is IConvertible) ? arg : System.Convert.ChangeType(arg, type);

		internal static void Send(GameObject go, string name, object arg)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) if (IsLive(b)) Call(b, name, arg);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			var r = new Routine { owner = owner, name = name, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body != null && r.body.MoveNext(); }
			catch (Exception ex) { Console.Error.WriteLine(ex); more = false; }
			if (!more) { r.stopped = true; return; }
			r.dueFrame = frame + 1;
			r.due = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (var c in go.components.ToList()) DestroyNow(c);
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				scene.Remove(go);
			}
			else if (obj is Component c)
			{
				// Only OnDestroy is sent; Unity sends OnDisable first.
				if (c is MonoBehaviour && c.awoken) Call(c, "OnDestroy", null);
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			// Unity's Instantiate also takes a component or an asset; here anything but a
			// GameObject throws.
			if (!(original is GameObject source)) throw new NotSupportedException("Instantiate takes a GameObject here");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = CloneTree(source, null, map);
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
						else if (v is Object[] array && array.Length > 0)
						{
							var fresh = (Object[])array.Clone();
							for (int i = 0; i < fresh.Length; i++) if (fresh[i] is Object e && map.TryGetValue(e, out var m)) fresh[i] = (Object)m;
							f.SetValue(c, fresh);
						}
					}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Awake(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag, self = source.self };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var k = c.CloneRaw();
				k.gameObject = go; k.awoken = k.started = false;
				k.OnClone();
				go.components.Add(k);
				map[c] = k;
			}
			foreach (var child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Each fixed step, bounds that meet send the trigger or collision messages to both objects.</summary>
		static void Contacts()
		{
			var now = new HashSet<(Component, Component)>();
			void Pairs(List<Component> all, Func<Component, Component, bool> meet)
			{
				for (int i = 0; i < all.Count; i++)
					for (int j = i + 1; j < all.Count; j++)
						if (all[i].gameObject != all[j].gameObject && meet(all[i], all[j])) now.Add((all[i], all[j]));
			}
			Pairs(Colliders<Collider>().Cast<Component>().ToList(),
				(a, b) => ((Collider)a).bounds.Intersects(((Collider)b).bounds));
			Pairs(Colliders<Collider2D>().Cast<Component>().ToList(),
				(a, b) => Overlap2D(((Collider2D)a).bounds, ((Collider2D)b).bounds));
			foreach (var (a, b) in now)
			{
				bool trigger = Trigger(a) || Trigger(b);
				string suffix = a is Collider2D ? "2D" : "";
				string message = trigger ? (contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter") + suffix
					: contacts.Contains((a, b)) ? null : "OnCollisionEnter" + suffix;
				if (message == null) continue;
				Send(a.gameObject, message, trigger ? b : (object)new Collision(b));
				Send(b.gameObject, message, trigger ? a : (object)new Collision(a));
			}
			foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList())
			{
				bool live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && Enabled(c);
				if (!live(a) || !live(b) || !(Trigger(a) || Trigger(b))) continue;
				string suffix = a is Collider2D ? "2D" : "";
				Send(a.gameObject, "OnTriggerExit" + suffix, b);
				Send(b.gameObject, "OnTriggerExit" + suffix, a);
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}
		static bool Trigger(Component c) => c is Collider x ? x.isTrigger : ((Collider2D)c).isTrigger;
		static bool Overlap2D(Bounds a, Bounds b) => a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;

		/// <summary>OnMouseDown, OnMouseDrag and OnMouseUp to the collider under the mouse, seen from Camera.main.</summary>
		static void Mouse()
		{
			// Only down, drag and up are sent; Unity also sends OnMouseEnter, OnMouseOver,
			// OnMouseExit and OnMouseUpAsButton.
			if (Input.GetMouseButtonDown(0) && Camera.main != null)
			{
				mouseTarget = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider
					: Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
				if (mouseTarget != null) Send(mouseTarget.gameObject, "OnMouseDown", null);
			}
			if (mouseTarget == null) return;
			if (Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0)) Send(mouseTarget.gameObject, "OnMouseDrag", null);
			if (Input.GetMouseButtonUp(0)) { Send(mouseTarget.gameObject, "OnMouseUp", null); mouseTarget = null; }
		}

		internal static IEnumerable<T> Colliders<T>() where T : Component =>
			Live().SelectMany(g => g.components.OfType<T>()).Where(c => Enabled(c));
		static bool Enabled(Component c) => c is Collider x ? x.enabled : ((Collider2D)c).enabled;

		internal static bool WasHeld(KeyCode k) => wasHeld.Contains(k);

		/// <summary>A host's click: the mouse at the screen point of a world position, the left button down for one frame, then up.</summary>
		public static void Click(Vector3 worldPoint)
		{
			mousePosition = Camera.main.WorldToScreenPoint(worldPoint);
			mousePosition.z = 0;
			held.Add(KeyCode.Mouse0);
			Frame();
			held.Remove(KeyCode.Mouse0);
			Frame();
		}
	}
}
