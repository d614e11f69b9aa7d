// Stand-in for UnityEngine.Collider (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>A physics shape; there is no physics here (the host reports hits itself).</summary>
    public class Collider : Component
    {
    }
}
