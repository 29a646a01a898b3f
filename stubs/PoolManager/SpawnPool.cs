// Stand-in for PathologicalGames' SpawnPool: a component that spawns particle systems, reusing ones it
// made that have stopped playing; it registers itself in PoolManager.Pools under poolName.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        /// <summary>Name the pool is found by in PoolManager.Pools; the object's name when empty.</summary>
        public string poolName = "";

        private readonly Dictionary<ParticleSystem, List<ParticleSystem>> mInstances =
            new Dictionary<ParticleSystem, List<ParticleSystem>>();

        private void Awake()
        {
            if (string.IsNullOrEmpty(poolName)) poolName = gameObject.name;
            PoolManager.Pools.Add(this);
        }

        private void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        /// <summary>Places and plays a stopped instance of the prefab made earlier by this pool, or a
        /// new one (kept under the pool's transform), and returns it.</summary>
        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            List<ParticleSystem> instances;
            if (!mInstances.TryGetValue(prefab, out instances))
            {
                instances = new List<ParticleSystem>();
                mInstances[prefab] = instances;
            }
            instances.RemoveAll(p => p == null);

            ParticleSystem instance = null;
            for (int i = 0; i < instances.Count; ++i)
            {
                if (!instances[i].isPlaying)
                {
                    instance = instances[i];
                    break;
                }
            }

            if (instance != null)
            {
                instance.transform.position = pos;
                instance.transform.rotation = rot;
                if (!instance.gameObject.activeSelf) instance.gameObject.SetActive(true);
            }
            else
            {
                instance = Object.Instantiate(prefab, pos, rot);
                instance.transform.parent = transform;
                instances.Add(instance);
            }

            instance.Play();
            return instance;
        }
    }
}
