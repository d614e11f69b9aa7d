// Stand-in for UnityEngine.Animator (Unity 4 engine), for running the game's scripts outside Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keeps its int parameters and the last state played; animates nothing.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;

        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        private string playedState;

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public void Play(string stateName)
        {
            playedState = stateName;
        }
    }
}
