// Stand-in for NGUI 3.x UIAnchor, for running the game's scripts outside Unity.
using UnityEngine;

/// <summary>Anchors a widget to a screen side; keeps its side (nothing is placed).</summary>
public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center
    }

    public Side side = Side.Center;
}
