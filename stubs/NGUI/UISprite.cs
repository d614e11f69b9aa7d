// Stand-in for NGUI 3.x UISprite, for running the game's scripts outside Unity.
using UnityEngine;

/// <summary>A sprite widget; keeps its sprite name (nothing is drawn).</summary>
public class UISprite : MonoBehaviour
{
    public string spriteName = "";

    /// <summary>Sizes the widget to its sprite: nothing to do for a stand-in that draws nothing.</summary>
    public void MakePixelPerfect()
    {
    }
}
