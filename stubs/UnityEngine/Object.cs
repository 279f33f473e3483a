// Stand-in for the Unity engine, not Unity: objects, components, messages and coroutines,
// with only the members that the game's scripts call. Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		public string name { get; set; }

		static bool Alive(Object o) => !(o is null) && !o.dead;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be cloned in this stub, and a component throws
			// InvalidCastException; Unity clones the component's whole object and returns the
			// copied component.
			Transform t = ((GameObject)(Object)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Clones a GameObject with copies of its components; the copies wake as if just added.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject o = (GameObject)(Object)original, g = new GameObject(o.name + "(Clone)") { tag = o.tag, layer = o.layer };
			g.components = o.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			g.components.ForEach(c => c.gameObject = g);
			g.transform = (Transform)g.components[0];
			// Children are not copied and the clone starts with none, unlike Unity, which clones
			// the whole hierarchy.
			g.transform.children = new List<Transform>();
			g.transform.parent = null;
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
			{
				b.started = false;
				Host.Call(b, "Awake");
			}
			return (T)(Object)g;
		}

		public static void Destroy(Object o, float t = 0)
		{
			if (!(o is null)) Host.destroys.Add((o, Time.time + t));
		}

		/// <summary>
		/// A component passed here throws InvalidCastException, while Unity keeps the component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).keep = true;

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		/// <summary>
		/// Only components are searched, so FindObjectsOfType&lt;GameObject&gt; gives an empty
		/// array here, unlike Unity.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object => Host.All().OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene = true, keep;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.scene.Add(this);
		}

		/// <summary>
		/// Only this object's flag changes: its children keep running and no OnEnable or OnDisable
		/// is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string t) => tag == t;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			if (c is Transform t) components[0] = transform = t;
			else components.Add(c);
			if (inScene && c is MonoBehaviour b) Host.Call(b, "Awake");
			return c;
		}

		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Host.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string t) => gameObject.CompareTag(t);

		public T GetComponentInChildren<T>() where T : Component
		{
			T c = GetComponent<T>();
			foreach (Transform k in transform.children) c = c ?? k.GetComponentInChildren<T>();
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				bool was = on;
				on = value;
				// Only OnDisable is sent; turning a behaviour back on sends no OnEnable, which
				// Unity would send.
				if (was && !value && this is MonoBehaviour b) Host.Call(b, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(this, routine);

		public Coroutine StartCoroutine(string methodName, object value = null) =>
			StartCoroutine((IEnumerator)Host.Method(this, methodName).Invoke(this, value == null ? null : new[] { value }));

		public void StopAllCoroutines() => Host.routines.FindAll(c => c.owner == this).ForEach(c => c.done = true);

		public static void print(object message) => Debug.Log(message);
	}

	// The first step runs at once; later steps run once a frame after Update, while the owner lives.
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal bool done;
		IEnumerator routine;
		Coroutine child;
		float resume;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			Host.routines.Add(this);
			Step();
		}

		internal void Step()
		{
			if (!owner) done = true;
			if (done || child != null && !child.done || Time.time < resume || Host.frames < frame) return;
			bool more = false;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); }
			if (!more)
			{
				done = true;
				return;
			}
			child = routine.Current as Coroutine;
			resume = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			frame = Host.frames + 1;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// World positions are kept; a child moves with its parent.
	public class Transform : Component
	{
		Vector3 pos;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; internal set; }
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Quaternion localRotation { get => rotation; set => rotation = value; }

		public Vector3 position
		{
			get => pos;
			set
			{
				Vector3 d = value - pos;
				pos = value;
				foreach (Transform c in children) c.position += d;
			}
		}

		// Set, it turns about z only, as the 2D scripts need.
		public Vector3 right
		{
			get => rotation * Vector3.right;
			set => rotation = Quaternion.Euler(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg);
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - pos;
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
			rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;

		public void Translate(Vector3 translation) => position += rotation * translation;

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * (p - pos);
			return new Vector3(l.x / localScale.x, l.y / localScale.y, l.z / localScale.z);
		}

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			// A null parent throws here, while Unity's SetParent(null) detaches the transform.
			p.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];
		public int childCount => children.Count;
	}

	public class RectTransform : Transform { }

	public enum Space { World, Self }

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class SerializeField : Attribute { }
}
