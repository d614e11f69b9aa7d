// Stand-in-only helper of the engine stand-in (Unity 4): one pending MonoBehaviour.Invoke / InvokeRepeating.
namespace UnityEngine
{
    /// <summary>A method to call by name at a time (Time.time); repeatRate &lt; 0 means once.</summary>
    internal sealed class ScheduledInvoke
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly float repeatRate;
        internal float dueTime;

        internal ScheduledInvoke(MonoBehaviour owner, string methodName, float dueTime, float repeatRate)
        {
            this.owner = owner;
            this.methodName = methodName;
            this.dueTime = dueTime;
            this.repeatRate = repeatRate;
        }
    }
}
