// Stand-in for Unity's yield instructions and AsyncOperation: markers the Host's coroutine runner understands.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	/// <summary>
	/// Lacks Unity's isDone and progress; completion shows only through a yield.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal int frame;
		internal bool done;
	}
}
