// Stand-in for NGUI 3.x UIPanel, for running the game's scripts outside Unity.
using UnityEngine;

/// <summary>A clipping panel; keeps its clip values (nothing is drawn).</summary>
public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
    public Vector4 baseClipRegion;
    public Vector2 clipSoftness;

    /// <summary>Redraws the panel: nothing to do for a stand-in that draws nothing.</summary>
    public void Refresh()
    {
    }
}
