/*
 * Holds the player's progress in one GameData object. Awake loads it from PlayerPrefs, and each
 * property setter writes the in-memory value back and flushes it. Upgrades raise a stat and double
 * its price, and coin changes go through AddCoin and ReduceCoin, which notify listeners. The time
 * of the last quit is stored in ticks so the offline earnings can be computed at the next start.
 * Generic queues pool bullets and effects so they can be reused. Other scripts reach all of this
 * through the static _instance, so nothing may be read before this Awake has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game's saved data, prices and pools. Present in every game scene. The data is loaded from
/// PlayerPrefs in Awake (keys are GameData's field names) and every write is saved at once.
/// </summary>
public class GamePoorManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until then, and the most recently woken instance wins.
    /// </summary>
    public static GamePoorManager _instance;

    #region 常量
    public const float PARAMS_ZERO = 0f;
    public const float PARAMS_ONE = 1f;
    // An int, so prices can be doubled by it: CarCost = PARAMS_TWO * CarCost.
    public const int PARAMS_TWO = 2;
    public const float PARAMS_THREE = 3f;
    public const float PARAMS_FIVE = 5f;
    public const float PARAMS_SIX = 6f;
    /// <summary>
    /// BulletManager multiplies BulletDamage by this and truncates to int, so a damage of 1.5 deals
    /// 15.
    /// </summary>
    public const float PARAMS_TEN = 10f;
    public const float PARAMS_HUNDRED = 100f;
    public const float PARAMS_THOUSAND = 1000f;
    public const float PARAMS_MINUS_ONE = -1f;
    public const float PARAMS_HALF = 0.5f;
    public const float PARAMS_UNIT = 1f;

    public const string TAG_BATTLE_CONTROLLER = "BattleController";
    // The car that BattleSkinManager spawns and replaces.
    public const string TAG_PLAYER = "PlayerNormal";
    public const string TAG_COIN = "Coin";

    /// <summary>
    /// 震动时长(毫秒)
    /// </summary>
    public const long USE_VIBRATE = 50;
    #endregion

    /// <summary>
    /// Set by RunAnimListener, read by PlayerController while matching.
    /// </summary>
    public static bool isMovingLeft;

    /// <summary>
    /// Raised with the new coin count whenever the coins change.
    /// </summary>
    public event Action<int> UpdateCoinEvent;

    #region 对象池预设
    /// <summary>
    /// GetFromPool instantiates these when their queue has no live object; each prefab must carry
    /// the component its getter asks for (Bullet for bulletPrefab), or GetComponent returns null
    /// and the activation after it throws.
    /// </summary>
    public GameObject bulletPrefab;
    public GameObject fireEffectPrefab;
    public GameObject moneyEffectPrefab;
    #endregion

    /// <summary>
    /// Sizes carPool and bounds the load and count loops, giving save keys carPool0 to carPool9.
    /// </summary>
    private const int carNumber = 10;
    private const string SAVE_TIME_KEY = "saveTime";

    /// <summary>
    /// Null until LoadData runs; every saved property dereferences it.
    /// </summary>
    private GameData gameData;
    private int[] carPool = new int[carNumber];
    private ECurrentShpwPanel_Type currentPanelType = ECurrentShpwPanel_Type.SpeedPanel;

    /// <summary>
    /// First-in, first-out: the object saved earliest is handed out first.
    /// </summary>
    private Queue<Bullet> bulletPool = new Queue<Bullet>();
    private Queue<Transform> fireEffectPool = new Queue<Transform>();
    private Queue<Transform> moneyEffectPool = new Queue<Transform>();
    private Queue<Transform> hitEffectPool = new Queue<Transform>();
    private Queue<Transform> explodeEffectPool = new Queue<Transform>();
    private Queue<Transform> dustEffectPool = new Queue<Transform>();
    private Queue<Transform> coinPool = new Queue<Transform>();

    /// <summary>
    /// _instance must be set and the data loaded before SaveTime, because other scripts' Awake or
    /// Start may read _instance.
    /// </summary>
    void Awake()
    {
        _instance = this;
        LoadData();
        // The first start ever begins the offline time.
        if (!PlayerPrefs.HasKey(SAVE_TIME_KEY))
        {
            SaveTime();
        }
    }

    /// <summary>
    /// Offline minutes are therefore counted from the last quit, not from the last start.
    /// </summary>
    void OnApplicationQuit()
    {
        SaveTime();
    }

    #region 存档
    /// <summary>
    /// Builds a fresh GameData each call, so anything not yet saved would be replaced by the stored
    /// values.
    /// </summary>
    private void LoadData()
    {
        // An absent key keeps GameData's default.
        gameData = new GameData();
        // Each key here must match the string in the matching setter; if they differed, a saved
        // value would never load back.
        gameData.CurrentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex", gameData.CurrentLevelIndex);
        gameData.PlayerCoinNumber = PlayerPrefs.GetInt("playerCoinNumber", gameData.PlayerCoinNumber);
        gameData.BestScore = PlayerPrefs.GetInt("bestScore", gameData.BestScore);
        gameData.CurreltLvDieNumber = PlayerPrefs.GetInt("curreltLvDieNumber", gameData.CurreltLvDieNumber);
        gameData.CarIndex = PlayerPrefs.GetInt("carIndex", gameData.CarIndex);
        gameData.BackThemsIndex = PlayerPrefs.GetInt("backThemsIndex", gameData.BackThemsIndex);
        gameData.CarCost = PlayerPrefs.GetInt("carCost", gameData.CarCost);
        gameData.BulletNumberPerSecond = PlayerPrefs.GetInt("bulletNumberPerSecond", gameData.BulletNumberPerSecond);
        gameData.BulletDamage = PlayerPrefs.GetFloat("bulletDamage", gameData.BulletDamage);
        gameData.OnLineCoinGainDegreen = PlayerPrefs.GetFloat("onLineCoinGainDegreen", gameData.OnLineCoinGainDegreen);
        gameData.OffLineCoinGainDegreen = PlayerPrefs.GetFloat("offLineCoinGainDegreen", gameData.OffLineCoinGainDegreen);
        gameData.TotalLevel = PlayerPrefs.GetInt("totalLevel", gameData.TotalLevel);
        gameData.SpeedUpCoser = PlayerPrefs.GetInt("speedUpCoser", gameData.SpeedUpCoser);
        gameData.DamageUpCoser = PlayerPrefs.GetInt("damageUpCoser", gameData.DamageUpCoser);
        gameData.OnLineUpCoser = PlayerPrefs.GetInt("onLineUpCoser", gameData.OnLineUpCoser);
        gameData.OffLineUpCoser = PlayerPrefs.GetInt("offLineUpCoser", gameData.OffLineUpCoser);
        gameData.UseVebrating = PlayerPrefs.GetInt("useVebrating", gameData.UseVebrating);
        gameData.SoundOn = PlayerPrefs.GetInt("soundOn", gameData.SoundOn);
        gameData.UnLockedThemIndex = PlayerPrefs.GetInt("unLockedThemIndex", gameData.UnLockedThemIndex);

        // Read back as the int that the CurrentPanelType setter stores.
        currentPanelType = (ECurrentShpwPanel_Type)PlayerPrefs.GetInt("currentPanelType", (int)ECurrentShpwPanel_Type.SpeedPanel);
        // Slot 0 is owned from the start.
        for (int i = 0; i < carNumber; i++)
        {
            // Keys are "carPool" plus the slot number, so "carPool3" for slot 3.
            carPool[i] = PlayerPrefs.GetInt("carPool" + i, i == 0 ? 1 : 0);
        }
    }

    /// <summary>
    /// PlayerPrefs.Save runs on every call, so a paid SpeedUp flushes three times: rate, price,
    /// then coins.
    /// </summary>
    private void SaveInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    private void SaveFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }
    #endregion

    #region 存档属性
    /// <summary>
    /// Each property follows one pattern: the getter reads gameData, the setter updates gameData
    /// and then saves under its key.
    /// </summary>
    public int CurrentLevelIndex
    {
        get { return gameData.CurrentLevelIndex; }
        set { gameData.CurrentLevelIndex = value; SaveInt("currentLevelIndex", value); }
    }

    public int PlayerCoinNumber
    {
        get { return gameData.PlayerCoinNumber; }
        // Setting this directly does not raise UpdateCoinEvent; only AddCoin and ReduceCoin do.
        set { gameData.PlayerCoinNumber = value; SaveInt("playerCoinNumber", value); }
    }

    public int BestScore
    {
        get { return gameData.BestScore; }
        set { gameData.BestScore = value; SaveInt("bestScore", value); }
    }

    public int CurreltLvDieNumber
    {
        get { return gameData.CurreltLvDieNumber; }
        set { gameData.CurreltLvDieNumber = value; SaveInt("curreltLvDieNumber", value); }
    }

    public int CarIndex
    {
        get { return gameData.CarIndex; }
        set { gameData.CarIndex = value; SaveInt("carIndex", value); }
    }

    public int BackThemsIndex
    {
        get { return gameData.BackThemsIndex; }
        set { gameData.BackThemsIndex = value; SaveInt("backThemsIndex", value); }
    }

    public int CarCost
    {
        get { return gameData.CarCost; }
        set { gameData.CarCost = value; SaveInt("carCost", value); }
    }

    public int BulletNumberPerSecond
    {
        get { return gameData.BulletNumberPerSecond; }
        set { gameData.BulletNumberPerSecond = value; SaveInt("bulletNumberPerSecond", value); }
    }

    public float BulletDamage
    {
        get { return gameData.BulletDamage; }
        set { gameData.BulletDamage = value; SaveFloat("bulletDamage", value); }
    }

    public float OnLineCoinGainDegreen
    {
        get { return gameData.OnLineCoinGainDegreen; }
        set { gameData.OnLineCoinGainDegreen = value; SaveFloat("onLineCoinGainDegreen", value); }
    }

    public float OffLineCoinGainDegreen
    {
        get { return gameData.OffLineCoinGainDegreen; }
        set { gameData.OffLineCoinGainDegreen = value; SaveFloat("offLineCoinGainDegreen", value); }
    }

    public int TotalLevel
    {
        get { return gameData.TotalLevel; }
        set { gameData.TotalLevel = value; SaveInt("totalLevel", value); }
    }

    public int SpeedUpCoser
    {
        get { return gameData.SpeedUpCoser; }
        set { gameData.SpeedUpCoser = value; SaveInt("speedUpCoser", value); }
    }

    public int DamageUpCoser
    {
        get { return gameData.DamageUpCoser; }
        set { gameData.DamageUpCoser = value; SaveInt("damageUpCoser", value); }
    }

    public int OnLineUpCoser
    {
        get { return gameData.OnLineUpCoser; }
        set { gameData.OnLineUpCoser = value; SaveInt("onLineUpCoser", value); }
    }

    public int OffLineUpCoser
    {
        get { return gameData.OffLineUpCoser; }
        set { gameData.OffLineUpCoser = value; SaveInt("offLineUpCoser", value); }
    }

    public int UseVebrating
    {
        get { return gameData.UseVebrating; }
        set { gameData.UseVebrating = value; SaveInt("useVebrating", value); }
    }

    public int SoundOn
    {
        get { return gameData.SoundOn; }
        set { gameData.SoundOn = value; SaveInt("soundOn", value); }
    }

    /// <summary>
    /// How many themes are unlocked, counted from the first.
    /// </summary>
    public int UnLockedThemIndex
    {
        get { return gameData.UnLockedThemIndex; }
        set { gameData.UnLockedThemIndex = value; SaveInt("unLockedThemIndex", value); }
    }

    public ECurrentShpwPanel_Type CurrentPanelType
    {
        get { return currentPanelType; }
        set { currentPanelType = value; SaveInt("currentPanelType", (int)value); }
    }

    /// <summary>
    /// One entry per car slot, 1 for owned. Writing an entry does not save it; SaveCarUnLock does.
    /// </summary>
    public int[] CarPool
    {
        // Returns the live array, so a caller writing an entry changes ownership in memory at
        // once.
        get { return carPool; }
    }
    #endregion

    /// <summary>
    /// The plain number below 1000, else at most one decimal with K, M or B: 1500 gives "1.5K",
    /// 12000 "12K", 2500000 "2.5M". The decimal is cut, not rounded.
    /// </summary>
    public static string GetNumberToString(int number)
    {
        // Negative numbers also land here and print in full.
        if (number < 1000)
        {
            return number.ToString();
        }
        if (number < 1000000)
        {
            return Shorten(number, 1000.0) + "K";
        }
        if (number < 1000000000)
        {
            return Shorten(number, 1000000.0) + "M";
        }
        // int.MaxValue, 2147483647, gives 21.47 tenths, floored to 21, so "2.1B".
        return Shorten(number, 1000000000.0) + "B";
    }

    private static string Shorten(int number, double unit)
    {
        // Floors in tenths: 1999 / 1000 * 10 = 19.99, floored to 19, giving 1.9; 999999 gives
        // "999.9K", never "1000K".
        double value = Math.Floor(number / unit * 10) / 10;
        // The invariant culture keeps the dot as the decimal separator on any device locale, and
        // "0.#" drops a zero tenth, so 1000 prints "1K".
        return value.ToString("0.#", CultureInfo.InvariantCulture);
    }

    #region 金币
    /// <summary>
    /// A balance equal to the cost counts as affordable; ReduceCoin does no check of its own, so
    /// callers ask here first.
    /// </summary>
    public bool CouldPay(int cost)
    {
        return PlayerCoinNumber >= cost;
    }

    /// <summary>
    /// BattleManager passes its rounded pickup: at a gain of 1.5, three coins give
    /// Mathf.RoundToInt(4.5), which rounds to the even 4.
    /// </summary>
    public void AddCoin(int number)
    {
        PlayerCoinNumber += number;
        if (UpdateCoinEvent != null)
        {
            UpdateCoinEvent(PlayerCoinNumber);
        }
    }

    /// <summary>
    /// Listeners receive the new total after it has been saved.
    /// </summary>
    public void ReduceCoin(int number)
    {
        PlayerCoinNumber -= number;
        if (UpdateCoinEvent != null)
        {
            UpdateCoinEvent(PlayerCoinNumber);
        }
    }
    #endregion

    #region 升级
    /// <summary>
    /// isPay is false for the guide and the ad paths, which upgrade for free. The stat and the price
    /// rise first, so the coin change's listeners redraw them; then the old price is paid.
    /// </summary>
    public void SpeedUp(bool isPay)
    {
        // The price is captured before it doubles: at 100, the rate rises by one, the price
        // becomes 200, and then 100 is paid.
        int cost = SpeedUpCoser;
        BulletNumberPerSecond += 1;
        SpeedUpCoser = PARAMS_TWO * SpeedUpCoser;
        if (isPay)
        {
            ReduceCoin(cost);
        }
    }

    public void DamageUp(bool isPay)
    {
        int cost = DamageUpCoser;
        // Each step adds one damage point once BulletManager scales by ten.
        BulletDamage += 0.1f;
        DamageUpCoser = PARAMS_TWO * DamageUpCoser;
        if (isPay)
        {
            ReduceCoin(cost);
        }
    }

    public void OnLineCoinGainUp(bool isPay)
    {
        int cost = OnLineUpCoser;
        // The multiplier BattleManager.UpdateCoin applies to every pickup.
        OnLineCoinGainDegreen += 0.1f;
        OnLineUpCoser = PARAMS_TWO * OnLineUpCoser;
        if (isPay)
        {
            ReduceCoin(cost);
        }
    }

    public void OffLineCoinGainUp(bool isPay)
    {
        int cost = OffLineUpCoser;
        // The multiplier GetOffLineCoin applies to the offline minutes.
        OffLineCoinGainDegreen += 0.1f;
        OffLineUpCoser = PARAMS_TWO * OffLineUpCoser;
        if (isPay)
        {
            ReduceCoin(cost);
        }
    }

    /// <summary>
    /// 新手引导的免费加速
    /// </summary>
    public void GuideSpeedUp()
    {
        // Free, but the price still doubles, just as a paid upgrade does.
        SpeedUp(false);
    }
    #endregion

    #region 关卡
    /// <summary>
    /// A player who has died twice on this level is offered the ad upgrade.
    /// </summary>
    public bool CanShowAdUpgradebtn()
    {
        // BattleManager.ShowOverPage adds one per loss, so this turns true from the second loss
        // until ClearStillLevel.
        return CurreltLvDieNumber >= PARAMS_TWO;
    }

    public void ClearStillLevel()
    {
        CurreltLvDieNumber = 0;
    }

    /// <summary>
    /// True every other game.
    /// </summary>
    public bool CanShowInstitialAd()
    {
        // True when TotalLevel is even (0, 2, 4…), so AddTotalLevel flips it each time.
        return TotalLevel % PARAMS_TWO == 0;
    }

    public void AddTotalLevel()
    {
        TotalLevel += 1;
    }
    #endregion

    #region 车辆和主题
    public void SaveCarUnLock(int index)
    {
        // Index must be 0 to 9, or the array access throws; the entry is set in memory and saved
        // under its own key.
        carPool[index] = 1;
        SaveInt("carPool" + index, 1);
    }

    public int GetCarNumber()
    {
        // Counts only entries equal to exactly 1.
        int number = 0;
        for (int i = 0; i < carNumber; i++)
        {
            if (carPool[i] == 1)
            {
                number++;
            }
        }
        return number;
    }

    public void SaveThemsUnLock(int index)
    {
        // Only ever raises the count: unlocking index 2 from a count of 1 makes it 3, which
        // unlocks themes 0 to 2 under FlushThems's i < count rule; a later call with 0 leaves it
        // at 3.
        if (UnLockedThemIndex < index + 1)
        {
            UnLockedThemIndex = index + 1;
        }
    }
    #endregion

    #region 离线时间
    /// <summary>
    /// Saved as DateTime.Now.Ticks under "saveTime".
    /// </summary>
    public void SaveTime()
    {
        // Local time, so a change of device clock or time zone between sessions shifts the offline
        // minutes.
        PlayerPrefs.SetString(SAVE_TIME_KEY, DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Whole minutes since the saved time times OffLineCoinGainDegreen; 0 when no time is saved.
    /// </summary>
    public int GetOffLineCoin()
    {
        if (!PlayerPrefs.HasKey(SAVE_TIME_KEY))
        {
            return 0;
        }
        // long.Parse throws if the stored string is not a whole number.
        long ticks = long.Parse(PlayerPrefs.GetString(SAVE_TIME_KEY), CultureInfo.InvariantCulture);
        // The cast drops partial minutes: 90.9 minutes count as 90, and a clock set back gives a
        // negative count.
        int minutes = (int)(DateTime.Now - new DateTime(ticks)).TotalMinutes;
        // Truncated again: 90 minutes at a gain of 0.5 yield 45 coins; BattleManager shows the
        // panel only for a positive amount.
        return (int)(minutes * OffLineCoinGainDegreen);
    }
    #endregion

    #region 对象池
    public Bullet GetBullet()
    {
        return GetFromPool(bulletPool, bulletPrefab);
    }

    public void SaveBullet(Bullet bullet)
    {
        SaveToPool(bulletPool, bullet);
    }

    public Transform GetFireEffect()
    {
        return GetFromPool(fireEffectPool, fireEffectPrefab);
    }

    public void SaveFireEffect(Transform effect)
    {
        SaveToPool(fireEffectPool, effect);
    }

    public Transform GetMoneyEffect()
    {
        return GetFromPool(moneyEffectPool, moneyEffectPrefab);
    }

    public void SaveMoneyEffect(Transform effect)
    {
        SaveToPool(moneyEffectPool, effect);
    }

    public void SaveHitEffectParticle(Transform effect)
    {
        SaveToPool(hitEffectPool, effect);
    }

    public void SaveExplodeEffectParticle(Transform effect)
    {
        SaveToPool(explodeEffectPool, effect);
    }

    public void SaveDustEffect(Transform effect)
    {
        SaveToPool(dustEffectPool, effect);
    }

    /// <summary>
    /// Coins arrive as GameObjects and are stored by their Transform.
    /// </summary>
    public void SaveCoinToPoor(GameObject coin)
    {
        SaveToPool(coinPool, coin.transform);
    }

    /// <summary>
    /// Reuses a kept object (skipping destroyed ones) or instantiates the prefab, and activates it.
    /// </summary>
    private T GetFromPool<T>(Queue<T> pool, GameObject prefab) where T : Component
    {
        T item = null;
        // Unity's overloaded == makes a destroyed object compare equal to null, so any that died
        // while pooled, for example on a scene change, are dequeued and dropped here.
        while (item == null && pool.Count > 0)
        {
            item = pool.Dequeue();
        }
        if (item == null)
        {
            // Spawns at the prefab's own position; callers such as BulletManager move it
            // afterwards.
            item = Instantiate(prefab).GetComponent<T>();
        }
        // Activated on both paths, so a reused object comes back visible just like a new one.
        item.gameObject.SetActive(true);
        return item;
    }

    /// <summary>
    /// Deactivates the object and keeps it once, however often it is saved.
    /// </summary>
    private void SaveToPool<T>(Queue<T> pool, T item) where T : Component
    {
        // Deactivated even when already queued, so a repeated save still hides it.
        item.gameObject.SetActive(false);
        // Contains scans the whole queue; without it, an object saved twice would be handed out to
        // two callers at once.
        if (!pool.Contains(item))
        {
            pool.Enqueue(item);
        }
    }
    #endregion
}
