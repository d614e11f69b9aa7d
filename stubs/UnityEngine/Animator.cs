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

        /// <summary>Stand-in only: the state last given to Play (null before).</summary>
        public string currentState
        {
            get { return playedState; }
        }

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out int value) ? value : 0;
        }

        public void Play(string stateName)
        {
            playedState = stateName;
        }
    }
}
