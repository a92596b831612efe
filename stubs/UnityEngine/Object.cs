// Stand-in for Unity's engine: Object, GameObject, Component, Transform, RectTransform, Behaviour, MonoBehaviour.
// Lifecycle, frames and copies are run by Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Objects, game objects and components with Unity-style null semantics: a destroyed object
	/// compares equal to null and converts to false. A constructed GameObject starts with its
	/// Transform as its first component. Destruction, copying, activation, parenting, enabling,
	/// messages and coroutines are handed to Host, while Transform keeps the parent and child links
	/// itself.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string _name;
		[NonSerialized] readonly int id = --lastId;
		static int lastId;

		public int GetInstanceID() { return id; }

		public virtual string name { get { return _name; } set { _name = value; } }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			if (!la || !lb) return la == lb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && !Alive(this)); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
		public static Object Instantiate(Object original) { return Host.Instantiate(original, false, Vector3.zero, Quaternion.identity); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Instantiate(original, true, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool asset;
		[NonSerialized] internal bool _active = true;
		[NonSerialized] public Transform transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.Created(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy
		{
			get { return _active && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { Host.SetActive(this, value); }

		public T AddComponent<T>() where T : Component { return (T)Host.AddComponent(this, typeof(T)); }
		internal Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		internal T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)(object)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		internal T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool inactive, List<T> list)
		{
			if (!inactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T && !c.destroyed) list.Add((T)(object)c);
			foreach (Transform ch in go.transform.children) Collect(ch.gameObject, inactive, list);
		}
		public void SendMessage(string methodName, object value = null) { Host.SendMessage(this, methodName, value); }
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;
		[NonSerialized] internal bool awoken, onEnabled;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		[NonSerialized] bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set { if (_enabled != value) { _enabled = value; Host.EnabledChanged(this); } }
		}
		internal bool enabledRaw { get { return _enabled; } set { _enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName, object value) { return Host.StartCoroutine(this, methodName, value); }
		public void StopCoroutine(string methodName) { Host.StopCoroutine(this, methodName); }
		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// World position here is just the sum of the ancestors' local positions, unlike Unity,
		/// which also applies each parent's rotation and scale.
		/// </summary>
		public Vector3 position
		{
			get { return ReferenceEquals(_parent, null) ? localPosition : _parent.position + localPosition; }
			set { localPosition = ReferenceEquals(_parent, null) ? value : value - _parent.position; }
		}
		public Quaternion rotation
		{
			get { return ReferenceEquals(_parent, null) ? localRotation : Quaternion.Multiply(_parent.rotation, localRotation); }
		}
		public Vector3 right
		{
			// Only x and y of the value count, and it sets the local rotation about z, unlike
			// Unity, where setting right sets the world rotation in three dimensions. There is no
			// getter.
			set { localRotation = Quaternion.AngleAxis((float)(Math.Atan2(value.y, value.x) * 180.0 / Math.PI), new Vector3(0, 0, 1)); }
		}
		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform t = _parent; !ReferenceEquals(t, null); t = t._parent) s = new Vector3(s.x * t.localScale.x, s.y * t.localScale.y, s.z * t.localScale.z);
				return s;
			}
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		internal void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (!ReferenceEquals(_parent, null)) _parent.children.Remove(this);
			_parent = p;
			if (!ReferenceEquals(p, null)) p.children.Add(this);
			if (worldPositionStays) position = world;
			Host.ParentChanged(gameObject, wasActive);
		}

		public Transform FindChild(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 sizeDelta = new Vector2(100, 100);
	}

	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
