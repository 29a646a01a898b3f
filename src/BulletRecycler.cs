/*
 * Fetches the PathologicalGames spawn pool named poolName when the component starts.
 */
using UnityEngine;
using PathologicalGames;

public class BulletRecycler : MonoBehaviour
{
    SpawnPool bulletPool;
    public string poolName = "BulletPool";

    void Start()
    {
        bulletPool = PathologicalGames.PoolManager.Pools[poolName];
    }
}
