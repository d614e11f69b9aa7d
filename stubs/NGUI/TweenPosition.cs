// Stand-in for NGUI 3.x TweenPosition, for running the game's scripts outside Unity.
using UnityEngine;

/// <summary>A position tween in NGUI; here it tweens nothing.</summary>
public class TweenPosition : MonoBehaviour
{
}
