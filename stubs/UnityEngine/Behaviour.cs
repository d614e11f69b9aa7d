// Stand-in for UnityEngine.Behaviour (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>A component that can be switched on and off.</summary>
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
    }
}
