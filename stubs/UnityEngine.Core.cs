// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform), written from the scripts' calls; not Unity's code. The frame loop
// and the scene list live in Engine (stubs/Engine.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !IsNull(o);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

		public override int GetHashCode() => id;

		/// <summary>
		/// Unity appends the type in parentheses; this stub returns the name alone.
		/// </summary>
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Copy(AsObject(original), null, null);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)(Object)Engine.Copy(AsObject(original), position, rotation);

		/// <summary>
		/// A component passed here throws in this stub, while Unity copies the component's object
		/// and returns the copy's component.
		/// </summary>
		static GameObject AsObject(Object original) =>
			original as GameObject ?? throw new ArgumentException("The Object you want to instantiate is null.");

		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);

		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is GameObject g ? g.transform : ((Component)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T found) return found;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool prefab;
		internal bool active = true, keep;

		/// <summary>
		/// Any string is accepted in this stub; Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			prefab = Engine.prefabDepth > 0;
			transform = Attach(new Transform());
			if (!prefab) { Engine.objects.Add(this); Engine.built?.Add(this); }
		}

		public GameObject() : this("New Game Object") { }

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value)
			{
				Engine.Disable(this);
				active = false;
				return;
			}
			active = true;
			if (Engine.built == null) Engine.WakeTree(this);
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			if (!prefab) Engine.components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			if (Engine.built == null && !prefab && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default;
		}

		/// <summary>Depth first, this object included, active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default;
		}

		/// <summary>
		/// Only whole names are compared here; Unity also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.Find(g => g.activeInHierarchy && g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(g => g.activeInHierarchy && g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			Engine.objects.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		/// <summary>This object first, then each parent up to the root.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default;
		}

		/// <summary>Calls the method on every script of this object and of each of its parents.</summary>
		public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray())
					if (c is MonoBehaviour && Engine.Send(c, methodName)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true, awoken, started;

		public bool enabled
		{
			get => isEnabled;
			// Enabling does not call OnEnable in this stub, while Unity calls it when the object
			// is active.
			set
			{
				if (isEnabled == value) return;
				if (!value && awoken && gameObject.activeInHierarchy) Engine.Send(this, "OnDisable");
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method of this script time seconds of game time later.</summary>
		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set
			{
				Quaternion q = value.normalized;
				localRotation = parentTransform == null ? q : (Quaternion.Inverse(parentTransform.rotation) * q).normalized;
			}
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			parentTransform?.children.RemoveAll(c => ReferenceEquals(c, this));
			parentTransform = value;
			value?.children.Add(this);
		}

		internal void CopyLocal(Transform from)
		{
			localPosition = from.localPosition;
			localRotation = from.localRotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 1e-6f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		public void Rotate(Vector3 eulers) => localRotation = (localRotation * Quaternion.Euler(eulers)).normalized;
	}
}
