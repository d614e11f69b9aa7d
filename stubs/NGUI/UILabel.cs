// Stand-in for NGUI 3.x UILabel, for running the game's scripts outside Unity.
using UnityEngine;

/// <summary>A text widget; keeps its text (nothing is drawn).</summary>
public class UILabel : MonoBehaviour
{
    public string text = "";
}
