// Stand-in for the Unity engine, not Unity: the host's side. The host builds a scene in code,
// sets the input and runs frames; a scene that LoadScene asks for is built by the action
// registered under its name, after the old scene's objects are gone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<(Object o, float at)> destroys = new List<(Object, float)>();
		internal static string loading;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static int frames;

		// A GameObject kept out of play, to be cloned with Instantiate.
		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name) { inScene = false };
			scene.Remove(g);
			return g;
		}

		public static void Axis(string axisName, float value) => Input.axes[axisName] = value;
		public static void Press(KeyCode key) => Input.down.Add(key);

		public static void Reset()
		{
			scene.Clear();
			routines.Clear();
			destroys.Clear();
			scenes.Clear();
			Input.axes.Clear();
			Input.down.Clear();
			Physics2D.touching.Clear();
			loading = null;
			Time.time = frames = 0;
		}

		public static void Run(float seconds)
		{
			for (float end = Time.time + seconds - Time.deltaTime / 2; Time.time < end;) Frame();
		}

		public static void Frame()
		{
			frames++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour>()) Call(b, "FixedUpdate");
			Physics2D.Step();
			foreach (MonoBehaviour b in Live<MonoBehaviour>()) Call(b, "Update");
			foreach (Coroutine c in routines.ToArray()) c.Step();
			routines.RemoveAll(c => c.done);
			foreach (Camera c in Live<Camera>())
				Send(c.gameObject, "OnRenderImage", new RenderTexture(Screen.width, Screen.height, 24), c.targetTexture);
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			Input.down.Clear();
			foreach ((Object o, float at) in destroys.ToArray())
				if (at <= Time.time) Kill(o);
			destroys.RemoveAll(d => d.o.dead);
			if (loading == null) return;
			scene.Where(g => !g.keep).ToList().ForEach(Kill);
			string name = loading;
			loading = null;
			scenes[name]();
		}

		static void Kill(Object o)
		{
			if (o.dead) return;
			o.dead = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			scene.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
			g.components.ForEach(k => k.dead = true);
			g.transform.children.ToList().ForEach(t => Kill(t.gameObject));
		}

		// The components on active objects in the scene.
		internal static IEnumerable<Component> All() =>
			scene.ToArray().Where(g => g.activeSelf).SelectMany(g => g.components.ToArray()).Where(c => !c.dead);

		// Of those, the enabled behaviours and the other components.
		internal static IEnumerable<T> Live<T>() where T : Component =>
			All().OfType<T>().Where(c => !(c is Behaviour b) || b.enabled);

		internal static MethodInfo Method(object b, string name) =>
			b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		// Runs a message by name; as in Unity, an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Method(b, name);
			try { m?.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		internal static void Send(GameObject g, string name, params object[] args)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				if (b.enabled) Call(b, name, args);
		}
	}
}
