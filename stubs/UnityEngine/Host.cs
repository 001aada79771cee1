// Stand-in for the part of Unity that hosts the scripts (not Unity itself): the player loop that
// steps frames (Awake, Start, Update, Invoke, coroutines, LateUpdate), OnTriggerEnter delivery in
// place of physics, scenes registered by name, prefabs kept out of the scene, Instantiate and
// Destroy. Tests and the example drive it through its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		//	A frame lasts 1/64 s of unscaled time, a value floats hold exactly...
		public const float frameTime = 1f / 64;
		public static readonly List<string> log = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(string, AsyncOperation)> asyncLoads = new List<(string, AsyncOperation)>();
		internal static string activeScene = "";
		internal static double now;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static bool loading;
		static int frame;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		//	Drops every object, scene, prefab, pref, invoke and log line, and sets time back to 0...
		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			asyncLoads.Clear();
			scenes.Clear();
			log.Clear();
			PlayerPrefs.ints.Clear();
			activeScene = "";
			now = 0;
			frame = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}

		//	Registers a scene: build makes its objects, which wake when it ends, as a scene file loads...
		public static void Scene(string name, Action build) => scenes[name] = build;

		//	An object kept out of the scene, with whatever is parented to it, until instantiated...
		public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

		//	Delivers OnTriggerEnter to the receiver's behaviours with the other object's Collider...
		public static void Trigger(GameObject receiver, GameObject other)
		{
			foreach (MonoBehaviour behaviour in receiver.components.OfType<MonoBehaviour>().ToArray())
				if (receiver.activeInHierarchy)
					Call(behaviour, "OnTriggerEnter", other.GetComponent<Collider>());
		}

		public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / frameTime));

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				frame++;
				Time.deltaTime = frameTime * Time.timeScale;
				now += Time.deltaTime;
				foreach ((string name, AsyncOperation operation) in asyncLoads.ToArray())
				{
					asyncLoads.RemoveAt(0);
					Load(name);
					operation.isDone = true;
				}
				MonoBehaviour[] behaviours = Behaviours();
				foreach (MonoBehaviour behaviour in behaviours)
					if (Alive(behaviour) && behaviour.awoken && !behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
				Each(behaviours, "Update");
				RunInvokes();
				RunRoutines();
				Each(behaviours, "LateUpdate");
			}
		}

		static MonoBehaviour[] Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

		static bool Alive(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

		static void Each(MonoBehaviour[] behaviours, string message)
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (Alive(behaviour) && behaviour.started)
					Call(behaviour, message);
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToArray();

		internal static void Write(string line)
		{
			log.Add(line);
			Console.WriteLine("[log] " + line);
		}

		internal static MethodInfo Method(MonoBehaviour behaviour, string name, int parameters = 0)
		{
			for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				if (method != null)
					return method;
			}
			return null;
		}

		//	Calls a message by name, private ones too; false when the behaviour has no such method...
		internal static bool Call(MonoBehaviour behaviour, string name, params object[] arguments)
		{
			MethodInfo method = Method(behaviour, name, arguments.Length);
			method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			return method != null;
		}

		//	Awake, once, for each behaviour of an active object, unless a scene or copy is still being built...
		internal static void Awaken(GameObject root)
		{
			if (loading)
				return;
			foreach (GameObject g in root.Hierarchy().ToArray())
				foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.activeInHierarchy && !behaviour.awoken)
					{
						behaviour.awoken = true;
						Call(behaviour, "Awake");
					}
		}

		internal static void Load(string name)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.parent && !g.isPrefab)
					Destroy(g);
			activeScene = name;
			if (!scenes.TryGetValue(name, out Action build))
				return;
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.parent)
					Awaken(g);
		}

		internal static void Destroy(GameObject target)
		{
			foreach (GameObject g in target.Hierarchy().ToArray())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
			target.transform.SetParentRaw(null);
		}

		//	Copies the whole hierarchy with its components' public fields; references into the copied
		//	hierarchy are pointed at the copies...
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = Copy(original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
			loading = wasLoading;
			copy.name = original.name + "(Clone)";
			copy.transform.position = position ?? original.transform.position;
			copy.transform.rotation = rotation ?? original.transform.rotation;
			Awaken(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { active = original.active };
			copy.transform.SetParentRaw(parent);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components.Skip(1))
			{
				Component added = (Component)Activator.CreateInstance(component.GetType());
				added.owner = copy;
				copy.components.Add(added);
				copies[component] = added;
			}
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object o && copies.TryGetValue(o, out Object copy))
				return copy;
			if (value is Array array)
			{
				Array remapped = (Array)array.Clone();
				for (int i = 0; i < remapped.Length; i++)
					remapped.SetValue(Remap(remapped.GetValue(i), copies), i);
				return remapped;
			}
			return value;
		}

		//	Invoke and InvokeRepeating run on scaled time and skip an inactive object...
		internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = now + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (Invocation invocation in invokes.OrderBy(i => i.due).ToArray())
			{
				if (!invokes.Contains(invocation) || invocation.due > now)
					continue;
				if (invocation.repeat < 0 || !invocation.owner)
					invokes.Remove(invocation);
				else
					invocation.due += invocation.repeat;
				if (invocation.owner && invocation.owner.gameObject.activeInHierarchy)
					Call(invocation.owner, invocation.method);
			}
		}

		//	A coroutine runs to its first yield at once, then resumes after null (next frame), after
		//	WaitForSeconds on scaled time, or once an AsyncOperation is done...
		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
		}

		static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
				routines.Remove(routine);
			routine.frame = frame;
			routine.until = routine.body.Current is WaitForSeconds wait ? now + wait.seconds : 0;
		}

		static void RunRoutines()
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (!routines.Contains(routine) || routine.frame == frame)
					continue;
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (now >= routine.until && (!(routine.body.Current is AsyncOperation operation) || operation.isDone))
					Resume(routine);
			}
		}
	}
}
