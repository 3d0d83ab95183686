// Stand-in for UnityEngine.GameObject: tag, active state, components, and the scene searches by
// name and tag (active objects only, in creation order).
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelfValue = true;
		internal bool isPrefab;
		internal bool keptOnLoad;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform ownTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			isPrefab = Host.buildingPrefab;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			if (!isPrefab)
				Host.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || isPrefab)
					return false;
				for (Transform t = ownTransform; t != null; t = t.parent)
					if (!t.gameObject.activeSelfValue)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
				return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy)
				Host.ActiveChanged(this, !was);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			Host.ComponentAdded(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(ownTransform, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found) where T : Component
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy && !t.gameObject.isPrefab)
				return;
			foreach (Component c in t.gameObject.components)
				if (c is T && !c.destroyed)
					found.Add((T)c);
			foreach (Transform child in t.children)
				Collect(child, includeInactive, found);
		}

		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = ownTransform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			if (activeInHierarchy)
				Host.Send(this, methodName, value);
		}

		/// <summary>
		/// Compares the whole name only; Unity also accepts a path such as a/b and walks the
		/// hierarchy, but such a path matches nothing here.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.AllSceneObjects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that no object carries gives null here, whereas Unity throws a UnityException
			// when the tag is not defined in its tag manager.
			foreach (GameObject go in Host.AllSceneObjects())
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.AllSceneObjects())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}
	}
}
