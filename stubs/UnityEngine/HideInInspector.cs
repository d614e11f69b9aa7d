// Stand-in for UnityEngine.HideInInspector (Unity 4 engine), for running the game's scripts outside Unity.
using System;

namespace UnityEngine
{
    /// <summary>Marks a field the inspector does not show; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
