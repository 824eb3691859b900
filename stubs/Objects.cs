// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours and
// transforms, kept plain. Not the engine: no scene files, no editor, no rendering.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies a GameObject with its components; the copy is live.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here; Unity also accepts a component, copying its
			// object and returning the copied component.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.Attach(copy);
			}
			return copy;
		}

		/// <summary>
		/// Destruction happens at once here; Unity waits until after the current frame's Update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component c)
			{
				c.alive = false;
				c.gameObject.components.Remove(c);
			}
			else if (obj is GameObject g)
			{
				g.Remove();
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject gameObject => this;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			live.Add(this);
		}

		/// <summary>Every object in the scene, in creation order (host-facing).</summary>
		public static List<GameObject> All => live.ToList();

		/// <summary>
		/// Only an exact name matches here; Unity's Find also takes a path with slashes and skips
		/// inactive objects.
		/// </summary>
		public static GameObject Find(string name) => live.Find(g => g.name == name);

		/// <summary>The components of type T on every live object.</summary>
		internal static IEnumerable<T> LiveComponents<T>() => live.SelectMany(g => g.components).OfType<T>();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.Attach(this);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>(components.OfType<T>());
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		internal void Remove()
		{
			live.Remove(this);
			foreach (Component c in components)
				c.alive = false;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		static long created;
		internal long order = created++;
		internal bool alive = true;
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal void Attach(GameObject owner)
		{
			gameObject = owner;
			order = created++;
			alive = true;
			if (this is Behaviour b)
				b.awoken = b.started = false;
			owner.components.Add(this);
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	/// <summary>World position, scale and rotation; children do not follow their parent.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Canvas : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>Pixels per world unit of the fixed orthographic mapping.</summary>
		const float PixelsPerUnit = 40;

		/// <summary>
		/// The enabled flag is not checked here, whereas Unity's Camera.main takes only an enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main => GameObject.All.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position;
			origin.x += (position.x - Screen.width / 2f) / PixelsPerUnit;
			origin.y += (position.y - Screen.height / 2f) / PixelsPerUnit;
			return new Ray(origin, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * PixelsPerUnit + Screen.width / 2f, offset.y * PixelsPerUnit + Screen.height / 2f, offset.z);
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The rect and pivot are ignored here; Unity builds the sprite from that part of the
			// texture around that pivot.
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public class RectTransform
	{
		public Rect rect = new Rect(0, 0, 100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		/// <summary>Host-facing: a registered GameObject is a prefab and leaves the scene.</summary>
		public static void Register(string path, Object asset)
		{
			(asset as GameObject)?.Remove();
			registered[path] = asset;
		}

		public static Object Load(string path) => registered.TryGetValue(path, out Object asset) ? asset : null;
	}
}
