// Stands in for the Unity engine: objects, components, scripts and the transform hierarchy.
// The magic methods (Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnTrigger...) are found
// by name and called by Host, as Unity's player loop calls them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Unity makes a destroyed object compare equal to null; this stub has no such operator, so
		/// only this flag marks a destroyed object.
		/// </summary>
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// This acts at once, while Unity waits until after the current Update loop to destroy the
		/// object.
		/// </summary>
		public static void Destroy(Object obj) { Host.Destroy(obj); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { StartCoroutine(Invoking(methodName, time, -1)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Invoking(methodName, time, repeatRate));
		}

		IEnumerator Invoking(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Host.Call(this, methodName, null);
				if (repeatRate < 0) yield break;
				yield return new WaitForSeconds(repeatRate);
			}
		}

		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Host.Flags).Invoke(this, null));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws on a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (transform.parent == null || transform.parent.gameObject.activeInHierarchy)
				Host.Notify(this, value ? "OnEnable" : "OnDisable");
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			// Unity calls Awake and OnEnable inside AddComponent on an active object; here they
			// wait for the next Host step.
			if (component is MonoBehaviour) Host.pending.Add((MonoBehaviour)component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T) return (T)component;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(component => component is T).ConvertAll(component => (T)component).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				if (!script.destroyed) Host.Call(script, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	// Position and rotation are kept relative to the parent, so children follow it.
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (_parent != null) _parent.children.Add(this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position
		{
			// Unlike Unity, the parent's scale plays no part in the world position; only its
			// position and rotation do.
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
	}
}
