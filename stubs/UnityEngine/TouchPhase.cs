// Stand-in for UnityEngine.TouchPhase (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }
}
