// Stand-in for PathologicalGames' PoolManager: the static, name-indexed set of spawn pools present.
using System.Collections.Generic;

namespace PathologicalGames
{
    public static class PoolManager
    {
        /// <summary>The pools present, by pool name.</summary>
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>Pools by name; a pool adds itself when it wakes and is removed when destroyed.</summary>
    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> mPools = new Dictionary<string, SpawnPool>();

        /// <summary>The pool of that name; throws when there is none.</summary>
        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (poolName != null && mPools.TryGetValue(poolName, out pool)) return pool;
                throw new KeyNotFoundException("No SpawnPool named '" + poolName + "' is present.");
            }
        }

        internal void Add(SpawnPool pool)
        {
            if (pool.poolName != null) mPools[pool.poolName] = pool;
        }

        internal void Remove(SpawnPool pool)
        {
            SpawnPool current;
            if (pool.poolName != null && mPools.TryGetValue(pool.poolName, out current) && ReferenceEquals(current, pool))
                mPools.Remove(pool.poolName);
        }
    }
}
