// Stand-in for UnityEngine.Quaternion (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>A rotation; kept as given, never applied (the stand-in's Transform is plain).</summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }
    }
}
