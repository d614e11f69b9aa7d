// Stand-in for UnityEngine.Touch (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>One finger on the screen during a frame.</summary>
    public struct Touch
    {
        internal Touch(int fingerId, TouchPhase phase, Vector2 position)
        {
            this.fingerId = fingerId;
            this.phase = phase;
            this.position = position;
        }

        public int fingerId { get; }

        public TouchPhase phase { get; }

        public Vector2 position { get; }
    }
}
