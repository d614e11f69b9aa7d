// Stand-in for NGUI 3.x TweenAlpha, for running the game's scripts outside Unity.
using UnityEngine;

/// <summary>An alpha tween in NGUI; here it tweens nothing.</summary>
public class TweenAlpha : MonoBehaviour
{
}
