// Stand-in for UnityEngine.WaitForSeconds (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>Yielded by a coroutine: go on once Time.time has moved on by this many seconds (scaled).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
