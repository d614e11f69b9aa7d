// Stand-in for UnityEngine.Shader (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>A shader asset; nothing is drawn.</summary>
    public class Shader : Object
    {
    }
}
