/*
 * Moves a bullet upward each frame with growing speed while easing its x toward a target, and
 * hands it back to GamePoorManager's pool once it reaches y 9 or the player check fails.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    private BulletInfo bulletInfo;

    public void SetBulletInfo(BulletInfo bi)
    {
        bulletInfo = bi;
    }

    public bool GetBulletAliveState()
    {
        return bulletInfo.isAlive;
    }

    public void SetBulletAliveState(bool isAlive)
    {
        bulletInfo.isAlive = isAlive;
    }

    public int GetBulletDamage()
    {
        return bulletInfo.damage;
    }

    public void BulletMove()
    {
        Vector2 pos = transform.position;
        if (pos.y >= 9.0f)
        {
            GamePoorManager._instance.SaveBullet(this);
        }

        pos.x = Mathf.Lerp(pos.x, bulletInfo.targetPosX, Time.deltaTime * 15.0f);
        transform.position = pos;
        transform.Translate(Vector3.up * bulletInfo.moveSpeed * Time.deltaTime);


    }

    private void Update()
    {
        // Speed grows by 0.2 every frame, so the bullet accelerates the longer it lives.
        bulletInfo.moveSpeed = bulletInfo.moveSpeed + 0.2f;
        if (bulletInfo.mBulletManager.PlayerIsVailed())
        {
            BulletMove();
        }
        else
        {
            GamePoorManager._instance.SaveBullet(this);
        }
    }
}
