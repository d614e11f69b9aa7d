// Stand-in for PathologicalGames.SpawnPoolsDict (PoolManager plugin), for running the game's scripts outside Unity.
using System.Collections.Generic;

namespace PathologicalGames
{
    /// <summary>The pools by name.</summary>
    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        /// <summary>The pool of that name; a missing one throws KeyNotFoundException naming it.</summary>
        public SpawnPool this[string poolName]
        {
            get
            {
                if (!pools.TryGetValue(poolName, out SpawnPool pool))
                {
                    throw new KeyNotFoundException("No SpawnPool named '" + poolName + "'.");
                }
                return pool;
            }
        }

        public bool ContainsKey(string poolName)
        {
            return pools.ContainsKey(poolName);
        }

        public void Clear()
        {
            pools.Clear();
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
        }

        internal void Remove(SpawnPool pool)
        {
            if (pools.TryGetValue(pool.poolName, out SpawnPool kept) && ReferenceEquals(kept, pool))
            {
                pools.Remove(pool.poolName);
            }
        }
    }
}
