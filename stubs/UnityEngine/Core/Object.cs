// Stand-in for Unity's engine (not Unity's code): the base of every engine object, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value ?? ""; }
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public override bool Equals(object other)
		{
			// Equals is reference identity here, so a destroyed object is not Equals(null), unlike
			// Unity, whose Equals uses the same null check as ==.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// Removed at the end of the current frame.
		public static void Destroy(Object obj)
		{
			if (obj)
				World.DestroyLater(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj)
				World.DestroyLater(obj, t);
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, null, null);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Clone(original, null, null, parent);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Clone(original, position, rotation, parent);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone(original, null, null, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)Clone(original, null, null, parent);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original, position, rotation, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Clone(original, position, rotation, parent);
		}

		static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject;
			Component sourceComponent = original as Component;
			if (sourceComponent != null)
				source = sourceComponent.gameObject;
			if (source == null)
			{
				// an asset: a shallow copy of it
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CopyHierarchy(source, map);
			clone.name = source.name + "(Clone)";
			Transform t = clone.transform;
			if (parent != null)
				t.SetParent(parent, position.HasValue);
			if (position.HasValue)
			{
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			else if (parent == null)
			{
				t.localPosition = source.transform.position;
				t.localRotation = source.transform.rotation;
			}
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component c = pair.Value as Component;
				if (c != null && !(c is Transform))
					RemapFields(c, map);
			}
			World.AddHierarchy(clone);
			return sourceComponent != null ? map[sourceComponent] : clone;
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.placeholder = source.placeholder;
			copy.prefabInstance = source.asset || source.prefabInstance;
			copy.activeSelfValue = source.activeSelfValue;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			ct.CopyLocal(st);
			map[st] = ct;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				// Every field is copied, private and non-serialized ones too, while Unity copies
				// only serialized fields and leaves the clone's other fields at their initial
				// values.
				Component cc = (Component)c.MemberwiseClone();
				cc.ResetForCopy(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children.ToArray())
			{
				GameObject childCopy = CopyHierarchy(child.gameObject, map);
				childCopy.transform.SetParentRaw(ct);
			}
			return copy;
		}

		// Fields that pointed into the original's hierarchy now point into the clone's; arrays and lists are copied.
		static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != null && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType == typeof(Behaviour) || f.DeclaringType == typeof(MonoBehaviour))
						continue;
					object value = f.GetValue(c);
					if (value == null)
						continue;
					Object o = value as Object;
					if (o != null)
					{
						Object mapped;
						if (map.TryGetValue(o, out mapped))
							f.SetValue(c, mapped);
						continue;
					}
					Array array = value as Array;
					if (array != null)
					{
						Array copy = (Array)array.Clone();
						if (copy.Rank == 1 && typeof(Object).IsAssignableFrom(copy.GetType().GetElementType()))
						{
							for (int i = 0; i < copy.Length; i++)
							{
								Object e = copy.GetValue(i) as Object;
								Object mapped;
								if (e != null && map.TryGetValue(e, out mapped))
									copy.SetValue(mapped, i);
							}
						}
						f.SetValue(c, copy);
						continue;
					}
					Type vt = value.GetType();
					if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
					{
						IList list = (IList)Activator.CreateInstance(vt, value);
						for (int i = 0; i < list.Count; i++)
						{
							Object e = list[i] as Object;
							Object mapped;
							if (e != null && map.TryGetValue(e, out mapped))
								list[i] = mapped;
						}
						f.SetValue(c, list);
					}
				}
			}
		}
	}
}
