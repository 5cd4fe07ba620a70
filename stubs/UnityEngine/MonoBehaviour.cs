// Stand-in for UnityEngine: MonoBehaviour (coroutines, Invoke, print) and the coroutine yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awakened, enabledState, started, pendingBuild;

		// Runs the iterator at once up to its first yield; the rest follows the frames (see EngineHost.Step).
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine);
		}

		// Calls the named parameterless method (any visibility) after `time` seconds, unless this is destroyed.
		public void Invoke(string methodName, float time)
		{
			EngineHost.AddInvoke(this, methodName, time);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	// Handle of a running coroutine; yielding it waits until it finishes.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitOn;      // the yielded value
		internal int waitFrame;      // frame in which it yielded
		internal double resumeAt;    // WaitForSeconds target time
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
