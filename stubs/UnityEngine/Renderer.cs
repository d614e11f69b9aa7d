// Stand-in for UnityEngine.Renderer (Unity 4 engine), for running the game's scripts outside Unity.
namespace UnityEngine
{
    /// <summary>Draws nothing; holds a material of its own.</summary>
    public class Renderer : Component
    {
        private Material ownMaterial;

        /// <summary>This renderer's material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (ownMaterial == null)
                {
                    ownMaterial = new Material();
                    ownMaterial.name = name;
                }
                return ownMaterial;
            }
            set { ownMaterial = value; }
        }
    }
}
