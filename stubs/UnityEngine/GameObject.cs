// Stand-in for Unity's GameObject: name, tag, active state (OnEnable/OnDisable as it changes), its components (Awake and OnEnable when added to an active object), Find and the tag lookups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keptOnLoad;
		Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool unused)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			Engine.Register(this);
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = ownTransform; t != null; t = t.parent)
					if (!t.gameObject.activeSelfFlag) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			Engine.HierarchyActivationChanged(this, before);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (CustomAttributeData a in type.GetCustomAttributesData())
				if (a.AttributeType.Name == "RequireComponent")
					foreach (CustomAttributeTypedArgument arg in a.ConstructorArguments)
						if (arg.Value is Type required && GetComponent(required) == null) AddComponent(required);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			if (activeInHierarchy) Engine.Activate(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found, includeInactive);
		}

		/// <summary>
		/// This walks up through parents whatever their active state, while Unity's
		/// GetComponentInParent without includeInactive returns components only from active
		/// objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = ownTransform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.AllObjects())
				if (go.activeInHierarchy && (go.name == name || (name.Contains("/") && go.transform.HasPath(name))))
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here (and null from the single lookups),
		/// unlike Unity, which throws for a tag missing from its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.AllObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}
}
