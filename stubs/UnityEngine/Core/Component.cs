// Stand-in for Unity's engine (not Unity's code): Component, Behaviour and MonoBehaviour (lifecycle runs in World).
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }

		public override string name
		{
			get { return gameObjectValue != null ? gameObjectValue.name : base.name; }
			set { gameObjectValue.name = value; }
		}

		public string tag
		{
			get { return gameObjectValue.tag; }
			set { gameObjectValue.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObjectValue.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObjectValue.GetComponents<T>();
		}

		internal virtual void ResetForCopy(GameObject owner)
		{
			gameObjectValue = owner;
			destroyed = false;
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (value == enabledValue)
					return;
				enabledValue = value;
				World.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// lifecycle state, kept by World
		internal bool awoken;
		internal bool started;
		internal bool onEnableCalled;

		internal override void ResetForCopy(GameObject owner)
		{
			base.ResetForCopy(owner);
			awoken = false;
			started = false;
			onEnableCalled = false;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return World.StartCoroutine(this, routine);
		}

		// Runs the coroutine method of that name, with the one argument given.
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object routine = World.Call(this, methodName, value);
			return World.StartCoroutine(this, (IEnumerator)routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			World.StopCoroutines(this, routine);
		}

		public void StopAllCoroutines()
		{
			World.StopCoroutines(this, null);
		}

		// Calls the method of that name after time seconds.
		public void Invoke(string methodName, float time)
		{
			World.Invoke(this, methodName, time);
		}
	}
}
