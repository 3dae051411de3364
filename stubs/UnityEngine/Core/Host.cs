// Stand-in for Unity's engine (not Unity's code): the host side. Host is not part of Unity's API: it lets
// the start (play/) and the tests do what the Unity player does: run frames, hold keys and axes, reset,
// and the scene's part: place a behaviour, move an object, set a field as the inspector held it.
// Other parts of the stand-in add to this partial class (Click, Type, Tap, Screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static partial class Host
	{
		// One frame: time advances, Start for new behaviours, Update, Invoke, coroutines, LateUpdate,
		// FixedUpdate and physics, end-of-frame coroutines, then the destroys that are due.
		public static void Frame()
		{
			World.Frame();
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n; i++)
				World.Frame();
		}

		public static void RunSeconds(float gameSeconds)
		{
			float end = Time.time + gameSeconds;
			while (Time.time < end - 1E-04f)
				World.Frame();
		}

		// The key reads as held for that many game seconds from the next frame on (GetKeyDown on its first frame).
		public static void HoldKey(string name, float seconds)
		{
			Input.HoldKey(name, seconds);
		}

		public static void SetAxis(string name, float value)
		{
			Input.SetAxis(name, value);
		}

		// The scene's part finds its object shown or not, as the editor does; but for place, it makes none: a path
		// that names nothing is an error. A path may end in "#N", the N-th object at that path in the scene's order.
		static GameObject Named(string path)
		{
			GameObject go = World.Find(path, true, false);
			if (go == null)
				throw new ArgumentException("no object at " + path);
			return go;
		}

		public static Vector3 Where(string path)
		{
			return Named(path).transform.position;
		}

		// What the start prints for where: the object's position or, when the path names several, each one
		// numbered ("PATH#N") with the name on its plate (its StatusText) where it has one.
		public static string WhereAll(string path)
		{
			List<GameObject> all = World.FindAll(path);
			if (all.Count < 2)
				return path + ": " + Where(path) + "\n";
			StringBuilder lines = new StringBuilder();
			for (int i = 0; i < all.Count; i++)
			{
				lines.Append(path + "#" + (i + 1) + ": " + all[i].transform.position);
				foreach (Transform child in all[i].transform.children)
				{
					TextMesh plate = child.gameObjectValue.name == "StatusText" ? child.gameObjectValue.GetComponent<TextMesh>() : null;
					if (plate != null)
						lines.Append(" " + plate.text.Replace("\n", " "));
				}
				lines.Append('\n');
			}
			return lines.ToString();
		}

		public static void Move(string path, Vector3 position)
		{
			Named(path).transform.position = position;
		}

		// Adds the component of that class name (a game behaviour or an engine component) to the object at
		// the path, put at the position first: its Awake runs now, its Start before the next Update.
		public static Component Place(string path, string className, Vector3? at)
		{
			GameObject go = World.Find(path, true);
			if (at.HasValue)
				go.transform.position = at.Value;
			return go.AddComponent(Class(className));
		}

		// Sets a field or a property as the scene's inspector held it: a number, a text, true/false, a vector
		// "X Y Z", an object path, or paths separated by ';' for an array of objects; FIELD[N] sets one element.
		public static void Set(string path, string className, string field, string value)
		{
			Component c = Named(path).GetComponent(Class(className));
			string[] element = field.TrimEnd(']').Split('[');
			FieldInfo f = c.GetType().GetField(element[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null && element.Length == 2)
			{
				Array array = (Array)f.GetValue(c);
				array.SetValue(Value(f.FieldType.GetElementType(), value), int.Parse(element[1], CultureInfo.InvariantCulture));
			}
			else if (f != null)
				f.SetValue(c, Value(f.FieldType, value));
			else
			{
				PropertyInfo p = c.GetType().GetProperty(field, BindingFlags.Instance | BindingFlags.Public);
				if (p == null || !p.CanWrite)
					throw new ArgumentException("no field or property " + field + " in " + className);
				p.SetValue(c, Value(p.PropertyType, value));
			}
		}

		static object Value(Type type, string value)
		{
			if (type.IsArray)
			{
				string[] parts = value.Split(';');
				Array array = Array.CreateInstance(type.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++)
					array.SetValue(Value(type.GetElementType(), parts[i]), i);
				return array;
			}
			if (type == typeof(GameObject))
				return World.Find(value, true);
			if (typeof(Component).IsAssignableFrom(type))
				return World.Find(value, true).GetComponent(type);
			if (type.IsEnum)
				return Enum.Parse(type, value);
			if (type == typeof(Vector3))
			{
				string[] xyz = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				return new Vector3(Number(xyz[0]), Number(xyz[1]), Number(xyz[2]));
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		static float Number(string word)
		{
			return float.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		// a component class by its name: an engine component or a game behaviour
		internal static Type Class(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in assembly.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t))
						return t;
			throw new ArgumentException("no component class " + name);
		}

		// Forgets the whole scene and all state of the stand-in's core: a test starts clean.
		public static void Reset()
		{
			World.Reset();
		}
	}
}
