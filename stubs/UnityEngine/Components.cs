// Stand-in for UnityEngine's built-in components and assets. They keep what the scripts set, so a
// host reads it back through Unity's own getters; clips, sounds, textures and shaders are plain
// objects whose lengths the host sets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;
		public Color backgroundColor;
		public int cullingMask = -1;
		float? fixedAspect;
		public bool isOrthoGraphic { get => orthographic; set => orthographic = value; }
		public float aspect { get => fixedAspect ?? (float)Screen.width / Screen.height; set => fixedAspect = value; }
		public int pixelWidth => Screen.width;
		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main => Engine.scene.Where(g => g.inScene && g.activeInHierarchy && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
		public static Camera mainCamera => main;

		float HalfHeight(float depth) => orthographic ? orthographicSize : depth * Mathf.Abs((float)System.Math.Tan(fieldOfView * System.Math.PI / 360));
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * h * aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z);
			return new Vector3((local.x / (h * aspect) + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
		}
		public Ray ScreenPointToRay(Vector3 p) => orthographic
			? new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward)
			: new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
	}

	/// <summary>A box collider: axis-aligned bounds from the transform's position and scale, times size.</summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 size = Vector3.one;
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class CapsuleCollider : Collider
	{
		/// <summary>
		/// Nothing reads height: the capsule meets others as the plain box of its size, unlike
		/// Unity's CapsuleCollider.
		/// </summary>
		public float height = 2;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, size);
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), 0));
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		/// <summary>
		/// Velocity is only stored; nothing here moves the body by it or applies gravity, as
		/// Unity's physics does.
		/// </summary>
		public Vector3 velocity;
		/// <summary>A force for one fixed step on a unit mass.</summary>
		public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class Collision
	{
		internal Collision(Component other) { gameObject = other.gameObject; }
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, length;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public AnimationClip clip;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		/// <summary>
		/// Play always returns true, and the named animation then counts as playing for good, even
		/// if no such clip exists; Unity returns false for an unknown name and stops a clip that
		/// does not loop at its end.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool Play() { playing = clip != null ? clip.name : states.Keys.FirstOrDefault() ?? ""; return true; }
		public bool IsPlaying(string name) => playing == name;
		public bool isPlaying => playing != null;
		internal override void OnClone() => states = states.ToDictionary(p => p.Key, p => new AnimationState { name = p.Key, speed = p.Value.speed, length = p.Value.length, wrapMode = p.Value.wrapMode });
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
		internal override void OnClone() => parameters = new Dictionary<string, object>(parameters);
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>Every clip started, by Play or PlayOneShot, for the host to read.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// isPlaying turns true even with no clip and stays true until Pause, unlike Unity, where a
		/// source stops at the end of its clip.
		/// </summary>
		public void Play() { isPlaying = true; played.Add(clip); }
		public void Pause() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
		internal override void OnClone() => played = new List<AudioClip>();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material instance;
		public Material material => instance ??= new Material();
		internal override void OnClone() => instance = instance?.Copy();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		public void SetVertexCount(int count) => System.Array.Resize(ref positions, count);
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
		internal override void OnClone() => positions = (Vector3[])positions.Clone();
	}

	public class Material : Object
	{
		Dictionary<string, object> properties = new Dictionary<string, object>();
		public Color color = Color.white;
		public Shader shader;
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetFloat(string name, float value) => properties[name] = value;
		public float GetFloat(string name) => properties.TryGetValue(name, out var v) ? (float)v : 0;
		public void SetTexture(string name, Texture value) => properties[name] = value;
		public Texture GetTexture(string name) => properties.TryGetValue(name, out var v) ? (Texture)v : null;
		public void SetTextureOffset(string name, Vector2 value) => properties[name + "_Offset"] = value;
		public Vector2 GetTextureOffset(string name) => properties.TryGetValue(name + "_Offset", out var v) ? (Vector2)v : Vector2.zero;
		public void SetTextureScale(string name, Vector2 value) => properties[name + "_Scale"] = value;
		public Vector2 GetTextureScale(string name) => properties.TryGetValue(name + "_Scale", out var v) ? (Vector2)v : new Vector2(1, 1);
		internal Material Copy()
		{
			var m = (Material)MemberwiseClone();
			m.properties = new Dictionary<string, object>(properties);
			return m;
		}
	}

	public class Shader : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are dropped, unlike Unity's Texture2D, which keeps them.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}
}
