// Stand-in for Unity's engine (not Unity's code): coroutines and what they yield.
// For other parts of the stand-in (WWW, ...): a yielded object that implements the internal interface
// IYieldWait is waited on until keepWaiting is false; any other yielded object with a public bool
// property "isDone" is waited on until isDone is true.
using System.Collections;

namespace UnityEngine
{
	internal interface IYieldWait
	{
		bool keepWaiting { get; }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		// what the routine waits on before its next step
		internal float resumeTime;
		internal bool atEndOfFrame;
		internal object waitingOn;
		internal int lastStepFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}
}
