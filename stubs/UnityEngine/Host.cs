// Stands in for the Unity engine: the host side, doing what Unity's player loop and scene loading do,
// for the start (example/) and the tests. There are no scene files, so the host makes a level's
// objects (NewWorld, then new GameObject, AddComponent and the inspector fields, or Fill), then steps
// frames. Each frame: wakes what was added since the last one (Awake and OnEnable, then Start), sends
// trigger enters, stays and exits, runs Update, resumes coroutines and Invokes on scaled time, runs
// OnGUI, and at its end clears the frame's clicks and carries out a LoadLevel.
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
			public IEnumerator steps;
			public float wake;
			public int frame;
		}

		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static bool levelLoading;
		static readonly List<Routine> _routines = new List<Routine>();
		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
		static int _frame;

		// A fresh world: no objects, no saved prefs, time at zero, a 1280x800 screen, the level named.
		public static void NewWorld(string levelName)
		{
			Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = 0;
			Screen.width = 1280;
			Screen.height = 800;
			Input.held = Input.down = Input.up = false;
			Input.mousePosition = Vector3.zero;
			Application.loadedLevelName = levelName;
		}

		static void Clear()
		{
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.transform.parent == null) Destroy(gameObject);
			pending.Clear();
			_routines.Clear();
			_touching.Clear();
			Time.timeSinceLevelLoad = 0;
			levelLoading = false;
		}

		public static void Step(float seconds = 0.02f)
		{
			_frame++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Wake();
			Triggers();
			foreach (MonoBehaviour script in Running()) Call(script, "Update", null);
			foreach (Routine routine in _routines.ToArray())
				if (routine.owner.destroyed) _routines.Remove(routine);
				else if (_frame >= routine.frame && Time.time >= routine.wake - 1e-4f) Resume(routine);
			foreach (MonoBehaviour script in Running()) Call(script, "OnGUI", null);
			Input.down = Input.up = false;
			if (levelLoading) Clear();
		}

		public static void Run(float seconds, float frame = 0.02f)
		{
			for (float run = 0; run < seconds - 1e-4f; run += frame) Step(frame);
		}

		// The mouse pressed at a screen point for one frame, then released for the next.
		public static void Click(float x, float y)
		{
			Press(x, y);
			Step();
			Release();
			Step();
		}

		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.held = Input.down = true;
		}

		public static void Release()
		{
			Input.held = false;
			Input.up = true;
		}

		// As a scene file would: each unset public reference of the script (a GameObject, a Transform or
		// a component) gets a new object of the field's name; a GUITexture gets a blank texture.
		public static void Fill(MonoBehaviour script)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (field.GetValue(script) != null) continue;
				if (field.FieldType == typeof(GameObject))
					field.SetValue(script, new GameObject(field.Name));
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
				{
					GameObject holder = new GameObject(field.Name);
					Component component = field.FieldType == typeof(Transform) ? holder.transform : holder.AddComponent(field.FieldType);
					if (component is GUITexture) ((GUITexture)component).texture = new Texture2D(100, 100);
					field.SetValue(script, component);
				}
			}
		}

		static void Wake()
		{
			while (true)
			{
				List<MonoBehaviour> batch = pending.FindAll(script => !script.destroyed && script.gameObject.activeInHierarchy);
				if (batch.Count == 0) return;
				pending.RemoveAll(batch.Contains);
				foreach (MonoBehaviour script in batch)
				{
					script.awake = true;
					Call(script, "Awake", null);
					Call(script, "OnEnable", null);
				}
				foreach (MonoBehaviour script in batch)
				{
					script.started = true;
					Call(script, "Start", null);
				}
			}
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components.ToArray())
						if (component is MonoBehaviour && ((MonoBehaviour)component).started) running.Add((MonoBehaviour)component);
			return running;
		}

		internal static void Call(MonoBehaviour script, string methodName, object value)
		{
			if (!script.destroyed && script.enabled && script.gameObject.activeInHierarchy) Run(script, methodName, value);
		}

		static void Run(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, Flags);
			if (method == null) return;
			object result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator) StartCoroutine(script, (IEnumerator)result);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Resume(new Routine { owner = owner, steps = steps });
		}

		// Runs to the next yield: WaitForSeconds waits on scaled time, anything else a frame.
		static void Resume(Routine routine)
		{
			_routines.Remove(routine);
			if (!routine.steps.MoveNext()) return;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wake = Time.time + (wait == null ? 0 : wait.seconds);
			routine.frame = _frame + 1;
			_routines.Add(routine);
		}

		// OnEnable or OnDisable for the awake scripts of an object and its active children.
		internal static void Notify(GameObject gameObject, string methodName)
		{
			foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
				if (script.awake && script.enabled && !script.destroyed) Run(script, methodName, null);
			foreach (Transform child in gameObject.transform)
				if (child.gameObject.activeSelf) Notify(child.gameObject, methodName);
		}

		internal static void Destroy(Object target)
		{
			if (target == null || target.destroyed) return;
			GameObject gameObject = target as GameObject;
			if (gameObject != null)
			{
				if (gameObject.activeInHierarchy) Notify(gameObject, "OnDisable");
				gameObject.transform.parent = null;
				Remove(gameObject);
			}
			else if (target is Component)
			{
				Component component = (Component)target;
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.awake) Call(script, "OnDisable", null);
				component.gameObject.components.Remove(component);
			}
			target.destroyed = true;
		}

		static void Remove(GameObject gameObject)
		{
			foreach (Transform child in gameObject.transform) Remove(child.gameObject);
			foreach (Component component in gameObject.components) component.destroyed = true;
			gameObject.destroyed = true;
			objects.Remove(gameObject);
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject gameObject in objects)
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (component is Collider && ((Collider)component).enabled) colliders.Add((Collider)component);
			return colliders;
		}

		// Where the ray enters the collider's box, or -1 where it misses.
		internal static float Crossing(Ray ray, Collider collider)
		{
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 centre = collider.transform.position;
			float[] low = { centre.x - collider.size.x / 2, centre.y - collider.size.y / 2, centre.z - collider.size.z / 2 };
			float[] high = { centre.x + collider.size.x / 2, centre.y + collider.size.y / 2, centre.z + collider.size.z / 2 };
			float enter = 0, leave = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(direction[axis]) < 1e-9f)
				{
					if (origin[axis] < low[axis] || origin[axis] > high[axis]) return -1;
					continue;
				}
				float a = (low[axis] - origin[axis]) / direction[axis];
				float b = (high[axis] - origin[axis]) / direction[axis];
				enter = Math.Max(enter, Math.Min(a, b));
				leave = Math.Min(leave, Math.Max(a, b));
			}
			return enter <= leave ? enter : -1;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 gap = a.transform.position - b.transform.position;
			Vector3 reach = (a.size + b.size) / 2;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}

		// Two boxes that overlap, one of them a trigger: OnTriggerEnter, OnTriggerStay, OnTriggerExit.
		static void Triggers()
		{
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && Overlap(colliders[i], colliders[j]))
						touching.Add((colliders[i], colliders[j]));
			foreach ((Collider, Collider) pair in touching)
				Trigger(pair, _touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider, Collider) pair in _touching)
				if (!touching.Contains(pair)) Trigger(pair, "OnTriggerExit");
			_touching = touching;
		}

		static void Trigger((Collider, Collider) pair, string methodName)
		{
			pair.Item1.gameObject.SendMessage(methodName, pair.Item2);
			pair.Item2.gameObject.SendMessage(methodName, pair.Item1);
		}
	}
}
