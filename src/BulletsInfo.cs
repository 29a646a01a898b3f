/*
 * Holds one bullet's speed, target x, damage and owning manager, set through either constructor.
 */
using UnityEngine;

public class BulletsInfo : MonoBehaviour {

	public float moveSpeed;
    //目标位置X坐标
    public float targetPosX;
	//子弹伤害
	public int damage ;

	public BulletsManager mBulletManager;

	/// <summary>
	/// <para>构造函数，需要传入管理类，伤害值，目标位置X坐标，移动速度</para>
	/// <para>bulletManager</para>
	/// <para>damageToSet</para>
	/// <para>targetPosX</para>
	/// <para>moveSpeedToSet(10.575f)</para>
	/// </summary>
	public BulletsInfo(BulletsManager bulletManager,int damageToSet,float targetPosX ,float moveSpeedToSet = 10.575f)
	{
		mBulletManager = bulletManager;
		moveSpeed = moveSpeedToSet;
		damage = damageToSet;
        this.targetPosX = targetPosX;
    }

	/// <summary>
	/// Default bullet: speed 10.575 and damage 1, with targetPosX left at 0 and mBulletManager left
	/// null.
	/// </summary>
	public BulletsInfo()
	{
		this.moveSpeed = 10.575f;
		this.damage = 1;
	}
}
