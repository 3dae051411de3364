// Stand-in for the Unity player's screen and pointer (not Unity's code; Host is not part of Unity's API):
// the host presses a UI button by its path, types into an input field, taps an object, and prints what the screen shows as text.
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
	public static partial class Host
	{
		// Presses the Button at that scene path (found as GameObject.Find finds it, shown or not; a placeholder
		// is made when the scene has none): its onClick listeners run, if the button is shown and enabled. An
		// exception in a listener is logged, as Unity's event system does, and play goes on.
		public static void Click(string path)
		{
			GameObject go = World.Find(path, true);
			Button button = go.GetComponent<Button>();
			if (button == null || !go.activeInHierarchy || !button.enabled)
			{
				Debug.Log("Click " + path + ": no active button there");
				return;
			}
			try
			{
				button.onClick.Invoke();
			}
			catch (System.Exception e)
			{
				World.LogException(e);
			}
		}

		// Puts the text into the InputField at that path, as a player types it.
		public static void Type(string path, string text)
		{
			GameObject.Find(path).GetComponent<InputField>().text = text;
		}

		// The pointer presses on the object at that path in the next frame: the mouse is at the object's
		// point on the main camera's screen and mouse button 0 goes down.
		public static void Tap(string path)
		{
			Input.Point(Camera.main.WorldToScreenPoint(GameObject.Find(path).transform.position));
			Input.HoldKey("mouse 0", Time.deltaTime);
		}

		// Every active Text, InputField and TextMesh that has content, in hierarchy order, one line each:
		// "path: content" (line breaks in the content written as \n).
		public static string Screen()
		{
			StringBuilder screen = new StringBuilder();
			foreach (GameObject root in Roots())
				Print(root, "", screen);
			return screen.ToString();
		}

		static void Print(GameObject go, string parentPath, StringBuilder screen)
		{
			if (go.destroyed || !go.activeInHierarchy)
				return;
			string path = parentPath + "/" + go.name;
			foreach (Component c in go.components)
			{
				string content = null;
				if (c is Text && ((Text)c).enabled)
					content = ((Text)c).text;
				else if (c is InputField && ((InputField)c).enabled)
					content = ((InputField)c).text;
				else if (c is TextMesh)
					content = ((TextMesh)c).text;
				if (!string.IsNullOrEmpty(content) && !c.destroyed)
					screen.Append(path).Append(": ").Append(content.Replace("\n", "\\n")).Append('\n');
			}
			foreach (Transform child in go.transform.children.ToArray())
				Print(child.gameObjectValue, path, screen);
		}

		// The scene's top objects, oldest first. World keeps its scene private, so it is read here.
		static List<GameObject> Roots()
		{
			FieldInfo field = typeof(World).GetField("scene", BindingFlags.Static | BindingFlags.NonPublic);
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in (HashSet<GameObject>)field.GetValue(null))
				if (go.transform.parentValue == null)
					roots.Add(go);
			return roots;
		}
	}
}
