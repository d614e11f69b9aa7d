// Stand-in for PathologicalGames.SpawnPool (PoolManager plugin), for running the game's scripts outside Unity.
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// A pool that spawns copies of prefabs under its own Transform. No recycling here:
    /// Spawn makes a copy, Despawn destroys it.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        /// <summary>The pool's name; empty means its GameObject's name.</summary>
        public string poolName = "";

        private void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name;
            }
            PoolManager.Pools.Add(this);
        }

        private void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        /// <summary>
        /// A copy of the prefab, child of this pool, with the prefab's name and local values;
        /// then "OnSpawned" goes to it if some component has that method.
        /// </summary>
        public Transform Spawn(Transform prefab)
        {
            GameObject copy = (GameObject)ObjectCloner.Clone(prefab.gameObject, null, null, transform, prefab.gameObject.name);
            copy.SendMessage("OnSpawned", this, true, false);
            return copy.transform;
        }

        /// <summary>Takes the instance out of the scene (destroyed at the end of the frame).</summary>
        public void Despawn(Transform instance)
        {
            Object.Destroy(instance.gameObject);
        }
    }
}
