// Stand-in for NGUI 3.x SpringPanel, for running the game's scripts outside Unity.
using UnityEngine;

/// <summary>Springs a scroll panel into place in NGUI; here only a component to find.</summary>
public class SpringPanel : MonoBehaviour
{
}
