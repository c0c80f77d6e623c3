// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only the members that the game's scripts call, run by
// the player loop in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EngineHost;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		// A component's name is its GameObject's.
		public string name
		{
			get => this is Component c ? c.gameObject.name : objectName;
			// Setting a component's name fills a field that its getter never reads. In Unity,
			// setting it renames the GameObject.
			set => objectName = value;
		}
		internal bool destroyed;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.Copy(original, parent, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
				Engine.Remap(c, map);
			Engine.Awake(copy);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (!(obj is null))
				Engine.destroyQueue.Add((obj, Time.time + t));
		}

		public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

		// Active scene objects only, never prefabs, newest first.
		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		internal Object Clone() => (Object)MemberwiseClone();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, asset;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !destroyed && !transform.root.gameObject.asset;

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) =>
			Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		// Lets a copy made by Instantiate take its own state where the fields share it.
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(co);
			Engine.Step(co);
			return co;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// World position here is the sum of local offsets only. Parent rotation and scale are
			// ignored, unlike Unity, which applies each parent's full transform.
			get => parent is null ? localPosition : parent.position + localPosition;
			set => localPosition = parent is null ? value : value - parent.position;
		}

		internal Transform root => parent is null ? this : parent.root;

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			// The local position is kept, so the world position moves with the new parent. Unity's
			// SetParent keeps the world position by default.
			parent = p;
			p?.children.Add(this);
		}

		// A path of child names such as "ClipBg/Clip"; inactive children are found too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t is null)
					return null;
			}
			return t;
		}
	}
}
