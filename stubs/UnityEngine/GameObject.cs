// Stands in for the Unity engine: GameObject (a named, activatable node of the scene that holds
// components), Find by name or "a/b/c" path, AddComponent/GetComponent(s), SendMessage by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_keepOnLoad;
		// An asset (a loaded prefab, or a clone being built): not in the scene, never awake.
		internal bool m_isAsset;
		// A placeholder (see Resources): Transform.Find creates missing children, GetComponent adds
		// missing components, and added components get their empty object fields filled.
		internal bool m_placeholder;
		internal int m_fillDepth;
		readonly Transform m_transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, Engine.BuildingAssets > 0)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			m_isAsset = asset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_transform.m_awoken = true;
			m_components.Add(m_transform);
			Engine.AddObject(this);
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Any int is accepted as a layer here, while Unity rejects a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; (object)t != null; t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}

		internal bool IsLive
		{
			get { return !m_destroyed && !m_isAsset; }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool parentActive = (object)m_transform.m_parent == null || m_transform.m_parent.m_gameObject.activeInHierarchy;
			if (!value && parentActive && IsLive) Deactivate();
			m_activeSelf = value;
			if (value && parentActive && IsLive) Activate();
		}

		// This object just became active in the hierarchy: wake or enable its parts, then its children's.
		internal void Activate()
		{
			foreach (Component c in m_components.ToArray())
			{
				if (!activeInHierarchy) return;
				if (c.m_destroyed || (object)c.m_gameObject != this) continue;
				if (!c.m_awoken) Engine.Awaken(c);
				else if (c is Behaviour && ((Behaviour)c).m_enabled) Messages.Send(c, "OnEnable");
			}
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.m_gameObject.m_activeSelf && (object)child.m_parent == m_transform && activeInHierarchy)
					child.m_gameObject.Activate();
		}

		// This object is about to become inactive in the hierarchy.
		internal void Deactivate()
		{
			foreach (Component c in m_components.ToArray())
			{
				if (c.m_destroyed || !c.m_awoken) continue;
				if (c is Behaviour && ((Behaviour)c).m_enabled) Messages.Send(c, "OnDisable");
				if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
			}
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.m_gameObject.m_activeSelf) child.m_gameObject.Deactivate();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_transform;
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (t != null && FindComponent(t) == null) AddComponent(t);
			Component c = (Component)RuntimeHelpers.GetUninitializedObject(componentType);
			c.m_gameObject = this;
			m_components.Add(c);
			ConstructorInfo ctor = componentType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (ctor != null)
			{
				try { ctor.Invoke(c, null); }
				catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
			}
			if (m_placeholder) Placeholder.Fill(c, m_fillDepth);
			if (IsLive && activeInHierarchy) Engine.Awaken(c);
			return c;
		}

		internal Component FindComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// On a placeholder a missing component of a concrete type is added.
		internal Component FindOrAdd(Type type)
		{
			Component c = FindComponent(type);
			if (c == null && m_placeholder && Placeholder.CanAdd(type)) c = AddComponent(type);
			return c;
		}

		public T GetComponent<T>()
		{
			object c = FindOrAdd(typeof(T));
			return c == null ? default(T) : (T)c;
		}

		public Component GetComponent(Type type)
		{
			return FindOrAdd(type);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components)
				if (!c.m_destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			object found = FindInChildren(typeof(T), includeInactive);
			if (found == null && m_placeholder && Placeholder.CanAdd(typeof(T))) found = AddComponent(typeof(T));
			return found == null ? default(T) : (T)found;
		}

		object FindInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component c = FindComponent(type);
			if (c != null) return c;
			foreach (Transform child in m_transform.m_children)
			{
				object r = child.m_gameObject.FindInChildren(type, includeInactive);
				if (r != null) return r;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_components)
				if (!c.m_destroyed && c is T) list.Add((T)(object)c);
			foreach (Transform child in m_transform.m_children)
				child.m_gameObject.CollectInChildren(list, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			// Inactive parents are searched as well here. Unity's GetComponentInParent<T>()
			// returns only components on active GameObjects.
			for (Transform t = m_transform; (object)t != null; t = t.m_parent)
			{
				Component c = t.m_gameObject.FindComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, Messages.NoArg);
		}

		public void SendMessage(string methodName, object value)
		{
			if (!IsLive || !activeInHierarchy) return;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour && !c.m_destroyed) Messages.Send(c, methodName, value);
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, Messages.NoArg);
		}

		public void BroadcastMessage(string methodName, object value)
		{
			if (!IsLive || !activeInHierarchy) return;
			SendMessage(methodName, value);
			foreach (Transform child in m_transform.m_children.ToArray())
				child.m_gameObject.BroadcastMessage(methodName, value);
		}

		/// <summary>Finds an active object by name, or by a "a/b/c" path (a leading '/' means from a root).</summary>
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string trimmed = name.TrimStart('/');
			int slash = trimmed.IndexOf('/');
			string first = slash < 0 ? trimmed : trimmed.Substring(0, slash);
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.name != first || !go.activeInHierarchy) continue;
				if (name[0] == '/' && (object)go.m_transform.m_parent != null) continue;
				if (slash < 0) return go;
				Transform t = go.m_transform.FindExisting(trimmed.Substring(slash + 1));
				if ((object)t != null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
			}
			return null;
		}
	}
}
