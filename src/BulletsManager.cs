/*
 * Keeps a pool of GameObjects made from the Resources prefab "Bullet" and preloads five inactive
 * copies. GetBulletObject returns inactive ones in round-robin order. When none is free, it adds a
 * new one unless lockPoolSize is set, and returns null otherwise. A second list collects objects
 * that bullets pass in.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletsManager {
	
	private GameObject bulletPrefab;
	
	private bool lockPoolSize;

	private List<GameObject> bulletCacheList;

	private int currentIndex = 0;

	private List<GameObject> aLiveBulletList;

	private int pooledAmount = 5;

	public BulletsManager () {
		//加载预设
		LoadPrefab();
		//初始化对象池
		bulletCacheList = new List<GameObject>();
		//初始化存活子弹列表
		aLiveBulletList = new List<GameObject>();
		//预加载对象池
		GamePreInitBullet();
	}

	public void LoadPrefab()
	{
		bulletPrefab = (GameObject)Resources.Load("Bullet",typeof(GameObject));
	}

	private void GamePreInitBullet()
	{
		for (int i = 0; i < pooledAmount; i++) {
			GameObject bullet = GameObject.Instantiate(bulletPrefab);
			bullet.SetActive(false);
			bulletCacheList.Add(bullet);
		}
	}

	public GameObject GetBulletObject()
	{
		for (int i = 0; i < bulletCacheList.Count; i++) {

			// The scan starts at currentIndex and wraps around. With 5 items and currentIndex 3,
			// it checks indices 3, 4, 0, 1, 2.
			int index = (currentIndex + i) % bulletCacheList.Count;

			if(!bulletCacheList[index].activeInHierarchy)
			{
				// The next call starts just past the bullet handed out.
				currentIndex = (index + 1) % bulletCacheList.Count;
				return bulletCacheList[index];
			}
		}

		if(!lockPoolSize)
		{
			// The new bullet is left active, and currentIndex stays where it is.
			GameObject bullet = GameObject.Instantiate(bulletPrefab);
			bulletCacheList.Add(bullet);
			return bullet;
		}

		return null;
	}

	public void ChangeBulletSprite ( Sprite sprite) {
		for(int i = 0; i < bulletCacheList.Count; i++)
		{
			bulletCacheList[i].GetComponent<SpriteRenderer>().sprite = sprite;
		}
	}

	public void PushBulletToAliveList(GameObject aLiveBullet)
	{
		aLiveBulletList.Add(aLiveBullet);
	}

	public void ReMoveBulletFromAliveList(GameObject aLiveBullet)
	{
		aLiveBulletList.Remove(aLiveBullet);
	}
}
