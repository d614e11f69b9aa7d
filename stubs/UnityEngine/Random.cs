// Stand-in for UnityEngine.Random (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>An int from min (inclusive) to max (exclusive); min when max &lt;= min.</summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return generator.Next(min, max);
        }

        /// <summary>A float from min to max (both inclusive).</summary>
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
