using UnityEngine;

/// <summary>
/// Fields without an initializer start at 0. carCost, rates, coefficients, level count, unlocked
/// theme and switches start at 1. The vibration and sound switches are ints, not bools.
/// Three bullets per second is one bullet every 1/3 s, about 0.33 s.
/// </summary>
public class GameData 
{
    /// <summary>
    /// 当前关卡索引
    /// </summary>
    private int currentLevelIndex;
    /// <summary>
    /// 玩家金币数
    /// </summary>
    private int playerCoinNumber;
    /// <summary>
    /// 最好的分数
    /// </summary>
    private int bestScore;
    /// <summary>
    /// 当前关卡死亡次数
    /// </summary>
    private int curreltLvDieNumber;
    /// <summary>
    /// 车辆索引
    /// </summary>
    private int carIndex;

    ///背景主题索引
    private int backThemsIndex;

    /// <summary>
    /// 游戏时长
    /// </summary>
    private int durationMinutes;

    private int carCost = 1;

    /// <summary>
    /// 每秒子弹数
    /// </summary>
    private int bulletNumberPerSecond = 3;
    /// <summary>
    /// 每发子弹的伤害
    /// </summary>
    private float bulletDamage = 1;
    /// <summary>
    /// 在线收入
    /// </summary>
    private float onLineCoinGainDegreen = 1;
    /// <summary>
    /// 离线收入系数
    /// </summary>
    private float offLineCoinGainDegreen = 1;
    /// <summary>
    /// 总关卡数
    /// </summary>
    private int totalLevel = 1;
    /// <summary>
    /// 速度升级系数
    /// </summary>
    private int speedUpCoser = 1;
    /// <summary>
    /// 伤害升级系数
    /// </summary>
    private int damageUpCoser = 1;
    /// <summary>
    /// 在线收入升级系数
    /// </summary>
    private int onLineUpCoser = 1;
    /// <summary>
    /// 离线收入升级系数
    /// </summary>
    private int offLineUpCoser = 1;
    /// <summary>
    /// 难度递进系数
    /// </summary>
    private float multiDiffcult = 1;
    /// <summary>
    /// 使用震动
    /// </summary>
    private int useVebrating = 1;
    /// <summary>
    /// 音乐开关
    /// </summary>
    private int soundOn = 1;

    /// <summary>
    /// 已解锁主题
    /// </summary>
    private int unLockedThemIndex = 1;

    public int CurrentLevelIndex
    {
        get { return currentLevelIndex; }
        set { currentLevelIndex = value; }
    }

    public int PlayerCoinNumber
    {
        get { return playerCoinNumber; }
        set { playerCoinNumber = value; }
    }

    public int BestScore
    {
        get { return bestScore; }
        set { bestScore = value; }
    }

    public int CurreltLvDieNumber
    {
        get { return curreltLvDieNumber; }
        set { curreltLvDieNumber = value; }
    }

    public int CarIndex
    {
        get { return carIndex; }
        set { carIndex = value; }
    }

    public int BackThemsIndex
    {
        get { return backThemsIndex; }
        set { backThemsIndex = value; }
    }

    public int CarCost
    {
        get { return carCost; }
        set { carCost = value; }
    }

    public int BulletNumberPerSecond
    {
        get { return bulletNumberPerSecond; }
        set { bulletNumberPerSecond = value; }
    }

    public float BulletDamage
    {
        get { return bulletDamage; }
        set { bulletDamage = value; }
    }

    public float OnLineCoinGainDegreen
    {
        get { return onLineCoinGainDegreen; }
        set { onLineCoinGainDegreen = value; }
    }

    public float OffLineCoinGainDegreen
    {
        get { return offLineCoinGainDegreen; }
        set { offLineCoinGainDegreen = value; }
    }

    public int TotalLevel
    {
        get { return totalLevel; }
        set { totalLevel = value; }
    }

    public int SpeedUpCoser
    {
        get { return speedUpCoser; }
        set { speedUpCoser = value; }
    }

    public int DamageUpCoser
    {
        get { return damageUpCoser; }
        set { damageUpCoser = value; }
    }

    public int OnLineUpCoser
    {
        get { return onLineUpCoser; }
        set { onLineUpCoser = value; }
    }

    public int OffLineUpCoser
    {
        get { return offLineUpCoser; }
        set { offLineUpCoser = value; }
    }

    public int UseVebrating
    {
        get { return useVebrating; }
        set { useVebrating = value; }
    }

    public int SoundOn
    {
        get { return soundOn; }
        set { soundOn = value; }
    }

    public int UnLockedThemIndex
    {
        get { return unLockedThemIndex; }
        set { unLockedThemIndex = value; }
    }
}
