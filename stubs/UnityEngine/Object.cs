// Stand-in for Unity 4's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with only the members the game's scripts call. Unity itself is not rebuilt.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives only the name, unlike Unity, whose ToString adds the type in brackets.
		/// </summary>
		public override string ToString() { return name; }

		// Takes effect at the end of the frame; Destroy(null) does nothing.
		public static void Destroy(Object obj) { if (!Gone(obj)) Engine.destroyQueue.Add(obj); }
		public static Object Instantiate(Object original) { return Engine.Copy(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Copy(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; }
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }
		public bool activeInHierarchy { get { return activeSelf && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); } }
		// In the scene unless its root is a prefab that the host keeps out until it is copied.
		internal bool inScene
		{
			get
			{
				var t = transform;
				while (!ReferenceEquals(t.parent, null)) t = t.parent;
				return !t.gameObject.prefab && !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && inScene) Engine.Awaken(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components) if (!c.destroyed && c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			if (inScene && activeInHierarchy) Engine.Awaken(this);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray()) Engine.Call(c, methodName, value);
		}

		static List<GameObject> Live()
		{
			return Engine.objects.FindAll(g => g.inScene && g.activeInHierarchy);
		}
		public static GameObject Find(string name) { return Live().Find(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return Live().Find(g => g.tag == tag); }
		/// <summary>
		/// A tag no object has gives an empty array in this stub, unlike Unity, which throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Live().FindAll(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return go.GetComponent<Collider>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	// Keeps world positions; moving a transform moves its children with it.
	public sealed class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 _position, _euler;
		public Vector3 localScale = new Vector3(1, 1, 1);

		internal Transform() { }

		public Vector3 position
		{
			get { return _position; }
			set
			{
				var delta = value - _position;
				_position = value;
				foreach (var c in children) c.position += delta;
			}
		}

		/// <summary>
		/// Rotating and scaling a parent leave its children where they are in this stub, unlike
		/// Unity, which turns and scales them about the parent.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return _euler; }
			set { _euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}
		static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }

		public Quaternion rotation { get { return Quaternion.Euler(_euler); } set { eulerAngles = value.euler; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (!ReferenceEquals(_parent, null)) _parent.children.Remove(this);
				_parent = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
			}
		}

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
		public void Rotate(float x, float y, float z) { eulerAngles = _euler + new Vector3(x, y, z); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
