// Stand-in for the part of the Unity engine that runs a scene: loading, the frame (FixedUpdate,
// Update, coroutines, destroys), messages, Instantiate, Raycast against boxes, and the calls that
// the host (the example, or a test) makes in place of Unity's input and physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading, inFrame;
		static string pending;
		static double time, fixedTime;
		static int frame;

		/// <summary>Every clip played, as "object: clip", and every Debug.Log line, in order.</summary>
		public static readonly List<string> Sounds = new List<string>();
		public static readonly List<string> Logs = new List<string>();
		public static string Scene { get; private set; }
		public static IEnumerable<KeyValuePair<string, object>> Settings => PlayerPrefs.values;
		public static IEnumerable<GameObject> Objects => objects.ToArray();
		public static float FrameLength => Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 0.02f;

		public static void Register(string scene, Action builder) { scenes[scene] = builder; }

		/// <summary>Removes every object, runs the scene's builder, then wakes the active objects.</summary>
		internal static void Load(string scene)
		{
			if (inFrame) { pending = scene; return; }
			if (!scenes.TryGetValue(scene, out Action build)) { Debug.Log("Scene '" + scene + "' couldn't be loaded"); return; }
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			loading = true;
			try { build(); } finally { loading = false; }
			Scene = scene;
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) Wake(g);
		}

		/// <summary>Takes an object built in a scene out of it, to serve as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>Awake, once, for each component of an active object and its children.</summary>
		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c.awoken) continue;
				c.awoken = true;
				Call(c, "Awake", null);
			}
			foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
		}

		public static void Frame()
		{
			inFrame = true;
			try
			{
				foreach (MonoBehaviour m in Behaviours(false))
				{
					m.started = true;
					Call(m, "Start", null);
				}
				double dt = FrameLength * Time.timeScale;
				time += dt;
				while (fixedTime + 0.02 <= time + 1e-9)
				{
					fixedTime += 0.02;
					Time.time = (float)fixedTime;
					Time.deltaTime = 0.02f;
					foreach (MonoBehaviour m in Behaviours(true)) Call(m, "FixedUpdate", null);
				}
				Time.time = (float)time;
				Time.deltaTime = (float)dt;
				foreach (MonoBehaviour m in Behaviours(true)) Call(m, "Update", null);
				foreach (Routine r in routines.ToArray())
				{
					if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
					else if (frame >= r.frame && time >= r.at - 1e-6) Step(r);
				}
				foreach (var d in doomed.ToArray())
				{
					if (d.at > time + 1e-6) continue;
					doomed.Remove(d);
					if (d.obj is GameObject g) { Kill(g); objects.Remove(g); g.transform.parent?.children.Remove(g.transform); }
					else if (d.obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
				}
				frame++;
			}
			finally { inFrame = false; }
			if (pending != null)
			{
				string scene = pending;
				pending = null;
				Load(scene);
			}
		}

		/// <summary>Frames for that many seconds at the frame rate, whatever the time scale.</summary>
		public static void Wait(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameLength); n > 0; n--) Frame();
		}

		/// <summary>Enabled behaviours on active objects, started or waiting for Start.</summary>
		static List<MonoBehaviour> Behaviours(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour m && m.enabled && m.awoken && m.started == started) list.Add(m);
			return list;
		}

		static void Kill(GameObject g)
		{
			g.destroyed = g.transform.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) { Kill(child.gameObject); objects.Remove(child.gameObject); }
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.frame = frame + 1;
			r.at = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		/// <summary>Calls a method of that name, public or not, declared on the component's class or a base.</summary>
		internal static object Call(Component c, string name, object arg)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1) method = m;
				methods[(type, name)] = method;
			}
			if (method == null) return null;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
			return method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Send(GameObject go, string name, object arg)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Call(c, name, arg);
		}

		/// <summary>Two objects meet: a trigger contact if either collider is a trigger, else a collision.
		/// False when either has no enabled collider or is inactive.</summary>
		public static bool Contact(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return false;
			if (ca.isTrigger || cb.isTrigger)
			{
				Send(a, "OnTriggerEnter", cb);
				Send(b, "OnTriggerEnter", ca);
			}
			else
			{
				Send(a, "OnCollisionEnter", new Collision(b));
				Send(b, "OnCollisionEnter", new Collision(a));
			}
			return true;
		}

		/// <summary>The newest object of that name in the scene: active ones only, unless asked.</summary>
		public static GameObject Find(string name, bool inactiveToo)
		{
			for (int i = objects.Count - 1; i >= 0; i--)
				if (objects[i].name == name && (inactiveToo || objects[i].activeInHierarchy)) return objects[i];
			return null;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) doomed.Add((obj, time + t));
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy(original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
				n.go = copy;
				copy.components.Add(n);
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>Enabled colliders of active objects as boxes (centre = position, size = scale),
		/// skipping any box that holds the origin.</summary>
		internal static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			Vector3 d = direction.normalized;
			foreach (GameObject g in objects)
			{
				Collider c = g.GetComponent<Collider>();
				if (c == null || !c.enabled || !g.activeInHierarchy) continue;
				Vector3 min = c.bounds.center - c.bounds.extents, max = c.bounds.center + c.bounds.extents;
				bool inside = true;
				double near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					inside &= origin[i] >= min[i] && origin[i] <= max[i];
					if (Math.Abs(d[i]) < 1e-9)
					{
						if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
						continue;
					}
					double t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (!inside && near <= far) return true;
			}
			return false;
		}
	}
}
