// Stand-in for UnityEngine.TextAsset (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>A non-prefab file under Resources, as UTF-8 text.</summary>
    public class TextAsset : Object
    {
        private readonly string content;

        internal TextAsset(string name, string text)
        {
            this.name = name;
            content = text;
        }

        public string text
        {
            get { return content; }
        }
    }
}
