// Stand-in for UnityEngine.Coroutine (Unity 4 engine), for running the game's scripts outside Unity.
using System.Collections;

namespace UnityEngine
{
    /// <summary>A running coroutine (what StartCoroutine returns; yielding it waits for its end).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;

        private int yieldedFrame;
        private float resumeTime;
        private Coroutine waitingFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Notes what the coroutine just yielded.</summary>
        internal void WaitFor(object yielded)
        {
            yieldedFrame = Engine.frameCount;
            resumeTime = 0f;
            waitingFor = null;
            if (yielded is WaitForSeconds wait)
            {
                resumeTime = Time.time + wait.seconds;
            }
            else if (yielded is Coroutine other)
            {
                waitingFor = other;
            }
        }

        /// <summary>At least one frame later, and its wait is over.</summary>
        internal bool IsReady()
        {
            if (Engine.frameCount <= yieldedFrame)
            {
                return false;
            }
            if (waitingFor != null)
            {
                return waitingFor.done || waitingFor.owner.destroyed;
            }
            return Time.time >= resumeTime;
        }
    }
}
