// Stand-in for UnityEngine.BoxCollider (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>Keeps its size and center.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }
}
