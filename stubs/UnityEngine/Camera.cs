// Stand-in for UnityEngine.Camera (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>Renders nothing; its Transform is what the game reads.</summary>
    public class Camera : Behaviour
    {
    }
}
