// Stand-in for UnityEngine.Time (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>The game's clock. Only the Engine's frame loop moves it.</summary>
    public static class Time
    {
        private static float scale = 1f;

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>Scaled length of the current frame.</summary>
        public static float deltaTime { get; internal set; }

        /// <summary>Scaled time since the start.</summary>
        public static float time { get; internal set; }

        /// <summary>Unscaled time since the start.</summary>
        public static float realtimeSinceStartup { get; internal set; }
    }
}
