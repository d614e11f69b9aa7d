// Stand-in for UnityEngine.YieldInstruction (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>Base of what a coroutine can yield to wait.</summary>
    public class YieldInstruction
    {
    }
}
