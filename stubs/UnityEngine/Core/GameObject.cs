// Stand-in for Unity's engine (not Unity's code): GameObject with its active state, tag and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		// made by the stand-in where the scene or an asset would have been (see World)
		internal bool placeholder;
		internal bool asset;
		// a copy of a prefab (an asset), or a part of one
		internal bool prefabInstance;
		internal readonly int madeInFrame = Time.frameCount;
		// 0 "Default", or 2 "Ignore Raycast" for a character and its parts
		internal int layer;
		string tagValue = "Untagged";
		Transform transformValue;

		internal GameObject(string name, bool inScene)
		{
			base.name = name;
			transformValue = new Transform();
			transformValue.gameObjectValue = this;
			components.Add(transformValue);
			if (inScene)
				World.AddHierarchy(this);
		}

		public override string name
		{
			get { return base.name; }
			set
			{
				World.Rename(this, base.name, value);
				base.name = value;
			}
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return tagValue; }
			// This stub stores any tag, whereas Unity throws when the tag is not defined in the
			// project.
			set { tagValue = value; }
		}

		public bool activeSelf { get { return activeSelfValue; } }

		internal bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformValue; t != null; t = t.parentValue)
					if (!t.gameObjectValue.activeSelfValue)
						return false;
				return !asset;
			}
		}

		[Obsolete("GameObject.active is obsolete (Unity 4+). Use SetActive/activeSelf")]
		public bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (value == activeSelfValue)
				return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			if (wasActive != activeInHierarchy)
				World.ActiveChanged(this, !wasActive);
		}

		public static GameObject Find(string name)
		{
			return World.Find(name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return World.FindWithTag(tag);
		}

		public Component AddComponent(Type componentType)
		{
			return World.Add(this, componentType);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			// For a placeholder object this stub adds and returns a blank component instead of
			// null, as Unity gives when none is attached. Character is given only on a character's
			// top object.
			if (placeholder && !destroyed && (type.Name != "Character" || IsCharacter))
				return World.AddBlank(this, type);
			return null;
		}

		// the top of a character (the game's Character, asked of a placeholder, is added only there)
		bool IsCharacter
		{
			get { return layer == 2 && (transformValue.parentValue == null || transformValue.parentValue.gameObjectValue.layer != 2); }
		}

		internal T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			// For a placeholder this returns one blank component, where Unity returns an empty
			// array.
			if (found.Count == 0 && placeholder && !destroyed)
				found.Add((T)(object)World.AddBlank(this, typeof(T)));
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			Component found = FindInChildren(type, false);
			// A placeholder again gets a blank component here instead of Unity's null.
			if (found == null && placeholder && activeInHierarchy)
				found = World.AddBlank(this, type);
			return found;
		}

		Component FindInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return null;
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			foreach (Transform child in transformValue.children)
			{
				Component c = child.gameObjectValue.FindInChildren(type, includeInactive);
				if (c != null)
					return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			CollectInChildren(found, includeInactive);
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			foreach (Transform child in transformValue.children)
				child.gameObjectValue.CollectInChildren(found, includeInactive);
		}
	}
}
