/*
 * Moves a pooled bullet up each frame while easing its x toward a target x. At y 9 or higher it
 * deactivates itself and passes itself to its manager.
 */
using UnityEngine;

public class Bullets : MonoBehaviour {

	private BulletsInfo bulletInfo;

	/// <summary>
	/// Must be called before the first Update, since every other member reads bulletInfo.
	/// </summary>
	public void SetBulletInfo(BulletsInfo bi)
	{
		bulletInfo = bi;
	}

	public int GetBulletDamage()
	{
		return bulletInfo.damage;
	}
		 
	public void BulletMove()
	{
		Vector2 pos = this.transform.position;
		if (pos.y >= 9f)
		{
			this.gameObject.SetActive(false);
			bulletInfo.mBulletManager.PushBulletToAliveList(this.gameObject);
		}
        pos.x = Mathf.Lerp(pos.x, bulletInfo.targetPosX, Time.deltaTime * 15f);
        this.transform.position = pos;
		this.transform.Translate(Vector3.up * bulletInfo.moveSpeed * Time.deltaTime);
	}


	void Update()
	{
		// Speed grows by 0.2 each frame, not each second.
		bulletInfo.moveSpeed = bulletInfo.moveSpeed + 0.2f;
		BulletMove();
	}
		
	void SaveThis()
	{
		this.gameObject.SetActive(false);
		bulletInfo.mBulletManager.PushBulletToAliveList(this.gameObject);
	}

}
