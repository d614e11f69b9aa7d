// Stand-in for UnityEngine.MonoBehaviour (Unity 4 engine), for running the game's scripts outside Unity.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Base of the game's scripts. Awake, Start, Update, LateUpdate and OnDestroy are found
    /// by name and called by the Engine's frame loop.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Start has run.</summary>
        internal bool started;

        /// <summary>Runs the coroutine's first part at once; the rest in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        /// <summary>Calls the method of that name after the given time (scaled).</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        /// <summary>Calls the method of that name after the given time, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        /// <summary>Cancels every Invoke of this behaviour.</summary>
        public void CancelInvoke()
        {
            Engine.CancelInvokes(this);
        }
    }
}
