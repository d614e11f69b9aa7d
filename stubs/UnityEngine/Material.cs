// Stand-in for UnityEngine.Material (Unity 4 engine), for running the game's scripts outside Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keeps its shader, floats and colors.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Shader shader { get; set; }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }
    }
}
