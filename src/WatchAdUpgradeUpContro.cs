/*
 * Drives a button that lets the player watch a rewarded video to upgrade speed. Awake finds the
 * child button and its Animator and wires the click, and Start subscribes to the reward-finished
 * and reward-closed events of AndroidCallHelper. A click shows the "REWARD_UPGRADE_SPEED" ad if it
 * is loaded. The finish callback then clears the still level, raises speed, logs the event and
 * hides the button, while the player's upgrade effect is delayed by half a second. UpdatePanel
 * shows the button, set to shake, only when upgrades are allowed and the ad is ready.
 */
using UnityEngine;

public class WatchAdUpgradeUpContro : MonoBehaviour
{

    /// <summary>
    ///  玩家组件
    /// </summary>
    private PlayerController player;

    /// <summary>
    ///  广告升级按钮
    /// </summary>
    private UIButton watchAdUpgradeButton;

    /// <summary>
    ///  广告升级升级按钮动画
    /// </summary>
    private Animator watchAdAnimator;

    /// <summary>
    /// Awake runs before Start, so the button and click handler exist before the ad events are
    /// subscribed; the child must be named exactly Button-AdUpdate, or GetComponent is called on
    /// null.
    /// </summary>
    private void Awake()
    {
        // 获取广告升级按钮
        watchAdUpgradeButton = transform.Find("Button-AdUpdate").GetComponent<UIButton>();

        // 获取广告升级按钮动画
        watchAdAnimator = watchAdUpgradeButton.GetComponent<Animator>();

        // 添加广告升级按钮事件
        watchAdUpgradeButton.onClick.Add(new EventDelegate(OnAdBtnClick));
    }

    // Start is called before the first frame update
    void Start()
    {
        // 观看视屏后升级速度
        AndroidCallHelper._instance.mRewardAdFinishEvent += WatchAdFinished;

        // 关闭激励视屏
        AndroidCallHelper._instance.mRewardAdCloseEvent += WatchAdClosed;
    }

    /// <summary>
    ///  更新面板
    /// </summary>
    private void UpdatePanel()
    {
        // 判断是否能显示广告升级按钮
        if (GamePoorManager._instance.CanShowAdUpgradebtn())
        {
            // 埋点-显示升级经典按钮
            AndroidCallHelper._instance.LogEvent("will_upgrade_reward", "click");

            // 判断激励视屏是否加载好
            if (AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED"))
            {
                // 显示广告升级按钮
                watchAdUpgradeButton.gameObject.SetActive(true);

                // 广告升级按钮抖动
                watchAdAnimator.SetBool("Shake", true);
            }
        }
        else
        {
            // If upgrades are allowed but the ad is not loaded, neither branch changes visibility,
            // so the button keeps its previous state.
            watchAdUpgradeButton.gameObject.SetActive(false);
        }
    }

    // 当广告按钮 点击事件
    public void OnAdBtnClick()
    {
        // 判断激励视屏是否加载好
        if (AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED"))
        {
            // 执行 调用播放奖励横幅
            AndroidCallHelper._instance.CallShowRewardAd("REWARD_UPGRADE_SPEED");

            // 埋点-观看广告升级速度
            AndroidCallHelper._instance.LogEvent("click_upgrade_rw_btn", "click");
        }
    }

    /// <summary>
    ///  看完激励视屏加速功能
    /// </summary>
    public void WatchAdFinished(string msg)
    {
        // 筛除异常广告
        if (msg == string.Empty)
        {
            // An empty message carries no placement, so nothing is granted.
            Debug.Log("激励视屏关闭返回值为空");

            return;
        }
        // 分割数据
        string[] spilitStr = msg.Split(',');

        // Expects a comma-separated message whose second field names the placement, e.g.
        // "a,REWARD_UPGRADE_SPEED" splits into two parts and matches; a message with no comma has
        // no index 1.
        if (spilitStr[1] == "REWARD_UPGRADE_SPEED")
        {
            // 延时数据操作
            Invoke("LateSpeedUpgrade", 0.5f);

            // 清除停止关卡
            GamePoorManager._instance.ClearStillLevel();

            // 升级速度
            GamePoorManager._instance.SpeedUp(false);

            // 埋点-成功观看升级速度视屏
            AndroidCallHelper._instance.LogEvent("upgrade_rw_finish", spilitStr[1]);

            // 影藏广告升级按钮
            watchAdUpgradeButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    ///  延时加速数据操作
    /// </summary>
    private void LateSpeedUpgrade()
    {
        // 显示玩家升级特效
        Player.ShowUpgradeEffect();
    }


    /// <summary>
    ///  关闭激励视屏按钮
    /// </summary>
    public void WatchAdClosed(string msg)
    {
        // 筛除异常广告
        if (msg == string.Empty)
        {
            Debug.Log("激励视屏关闭返回值为空");

            return;
        }
        // 分割数据
        string[] spilitStr = msg.Split(',');

        // Closing this placement clears the still level and hides the button but grants no speed;
        // other placements are ignored.
        if (spilitStr[1] == "REWARD_UPGRADE_SPEED")
        {
            // 清除停止关卡
            GamePoorManager._instance.ClearStillLevel();

            // 影藏广告升级按钮
            watchAdUpgradeButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    ///  玩家属性
    /// </summary>
    public PlayerController Player
    {
        get
        {
            // Looks the player up by GamePoorManager.TAG_PLAYER on first use and caches it;
            // Unity's null check also triggers a fresh lookup once the cached object is destroyed.
            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER).GetComponent<PlayerController>();
            }

            return player;
        }

        set
        {
            // Assigning replaces the cached player, so later reads skip the tag lookup.
            player = value;
        }
    }
}
