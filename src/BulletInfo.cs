/*
 * Holds one bullet's state: speed, target x, damage, alive flag and owning manager. Both
 * constructors mark it alive; the parameterless one sets damage 1 and speed 10.575 but no manager.
 */
using UnityEngine;

public class BulletInfo {
    /// <summary>
    /// 速度 10.575f
    /// </summary>
    public float moveSpeed;
    public float targetPosX;
    public int damage;
    public bool isAlive;
    public BulletManager mBulletManager;
    public BulletInfo(BulletManager bulletManager,int damageToSet,float targetPosX,float moveSpeedToSet = 10.575f)
    {
        this.mBulletManager = bulletManager;
        this.moveSpeed = moveSpeedToSet;
        this.damage = damageToSet;
        this.targetPosX = targetPosX;
        this.isAlive = true;

    }
    public BulletInfo()
    {
        this.moveSpeed = 10.575f;
        this.damage = 1;
        this.isAlive = true;
    }
}
