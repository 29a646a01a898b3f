/*
 * Spawns the prefab from the PoolManager pool named poolName at this object's position and
 * rotation, repeating every spawnInterval seconds without end.
 */
using PathologicalGames;
using System.Collections;
using UnityEngine;

public class ReallySimpleParticleSpawner : MonoBehaviour {
	public string poolName;
	public ParticleSystem prefab;
	public float spawnInterval = 1f;

	 void Start () {
		StartCoroutine(ParticleSpawner());
	 }

	IEnumerator ParticleSpawner () {
      while (true) {
         PoolManager.Pools[poolName].Spawn(prefab, transform.position, transform.rotation);
         yield return new WaitForSeconds(spawnInterval);
      }
   }
}
