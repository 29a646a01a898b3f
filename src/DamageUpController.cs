/*
 * Runs the damage upgrade container: the damage bonus percentage and cost label, a coin-paid
 * upgrade button, and a reward-ad button that can take its place. Clicks and the guide path call
 * GamePoorManager.DamageUp, refresh this panel, play the player's upgrade effect and notify the
 * parent upgrade panel through SendMessageUpwards. Start subscribes to GamePoorManager's coin
 * event and to AndroidCallHelper's reward-ad finish and close events, which swap the buttons back
 * and may grant a free upgrade.
 */
using UnityEngine;

/// <summary>
/// 升级伤害的UI Controller
/// </summary>
public class DamageUpController : MonoBehaviour
{
    PlayerController player;
    private UILabel damageNumberLabel;//伤害加成值
    private UIButton damageUpButton;//升级按钮
    private UILabel costLabel;//花费
    private Animator shakeAnimator;

    private UIButton watchAdUpgradeButton;//激励视频升级按钮
    Animator watchAdAnimator;

    /// <summary>
    /// Looked up by tag on first read and cached; the setter lets another object supply the player
    /// directly.
    /// </summary>
    public PlayerController Player
    {
        get
        {
            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER).GetComponent<PlayerController>();
            }
            return player;
        }

        set
        {
            player = value;
        }
    }

    private void Awake()
    {
        damageNumberLabel = transform.Find("Label-DamageNumber").GetComponent<UILabel>();
        damageUpButton = transform.Find("Button-UpGrade").GetComponent<UIButton>();
        shakeAnimator = damageUpButton.GetComponent<Animator>();
        costLabel = damageUpButton.GetComponentInChildren<UILabel>();
        damageUpButton.onClick.Add(new EventDelegate(OnDamageUpClick));

        watchAdUpgradeButton = transform.Find("Button-AdUpdate").GetComponent<UIButton>();
        watchAdAnimator = watchAdUpgradeButton.GetComponent<Animator>();
        watchAdUpgradeButton.onClick.Add(new EventDelegate(OnAdBtnClick));
    }

    /// <summary>
    /// The coin event handler ignores the coin value it receives and refreshes the panel with the
    /// current damage upgrade cost.
    /// </summary>
    void Start()
    {
        //状态监听
        GamePoorManager._instance.UpdateCoinEvent += coin => UpdatePanel(GamePoorManager._instance.DamageUpCoser);
        //激励视频回调
        AndroidCallHelper._instance.mRewardAdFinishEvent += WatchAdFinished;
        AndroidCallHelper._instance.mRewardAdCloseEvent += WatchAdClosed;
    }
    /// <summary>
    /// 点击升级伤害按钮
    /// </summary>
    public void OnDamageUpClick()
    {
        // The upgrade happens only when the cost is affordable, while the analytics event is
        // logged on every click.
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.DamageUpCoser))
        {
            GamePoorManager._instance.DamageUp(true);
            UpdatePanel(GamePoorManager._instance.DamageUpCoser);
            Player.ShowUpgradeEffect();
            UpdateParentPanel();
        }
        AndroidCallHelper._instance.LogEvent("upgrade_damage", "damageup");
    }

    /// <summary>
    /// Guide path: calls DamageUp with false and skips the CouldPay check, then performs the same
    /// refresh steps as a paid click.
    /// </summary>
    public void OnGuideDamageUpClick()
    {
        GamePoorManager._instance.DamageUp(false);
        UpdatePanel(GamePoorManager._instance.DamageUpCoser);
        Player.ShowUpgradeEffect();
        UpdateParentPanel();
    }

    /// <summary>
    /// 刷新面板1
    /// </summary>
    /// <param name="coser">当前的价格</param>
    public void UpdatePanel(int coser)
    {
        if (GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.DamagePanel)
        {
            // The damage panel checks and shows the reward ad slot with the same id the speed
            // panel uses; its reward callback upgrades only while this panel is shown.
            bool isADLoaded = AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED");
            // The ad button replaces the upgrade button only when the damage tab is the recorded
            // panel, CanShowAdUpgradebtn is true and the ad is loaded. Otherwise the upgrade
            // button is shown, and it is enabled and shaking only when the cost is affordable.
            if (GamePoorManager._instance.CanShowAdUpgradebtn()&&isADLoaded)
            {
                watchAdUpgradeButton.gameObject.SetActive(true);
                watchAdAnimator.SetBool("Shake",true);
                damageUpButton.gameObject.SetActive(false);
            }
            else
            {
                watchAdUpgradeButton.gameObject.SetActive(false);
                damageUpButton.gameObject.SetActive(true);
                if (GamePoorManager._instance.CouldPay(coser))
                {
                    shakeAnimator.SetBool("Shake", true);
                    damageUpButton.enabled = true;
                    damageUpButton.SetState(UIButtonColor.State.Normal, true);
                }
                else
                {
                    shakeAnimator.SetBool("Shake", false);
                    damageUpButton.enabled = false;
                    damageUpButton.SetState(UIButtonColor.State.Disabled, true);
                }
            }
        }
        else
        {
            // Outside the damage tab the ad button is always hidden, and the same affordability
            // gating applies.
            watchAdUpgradeButton.gameObject.SetActive(false);
            damageUpButton.gameObject.SetActive(true);
            if (GamePoorManager._instance.CouldPay(coser))
            {
                shakeAnimator.SetBool("Shake", true);
                damageUpButton.enabled = true;
                damageUpButton.SetState(UIButtonColor.State.Normal, true);
            }
            else
            {
                shakeAnimator.SetBool("Shake", false);
                damageUpButton.enabled = false;
                damageUpButton.SetState(UIButtonColor.State.Disabled, true);
            }
        }
        UpdatePanelText();
    }

    private void UpdatePanelText()
    {
        // The percentage is the damage above 1 times 100, truncated, and any result that is not a
        // multiple of 10 gets 1 added. For example, BulletDamage 1.3f gives 29.99995, which
        // truncates to 29 and is then shown as 30%.
        int damageUp = (int)((GamePoorManager._instance.BulletDamage - 1) * 100);
        if (damageUp % 10 != 0)
        {
            damageUp = damageUp + 1;
        }
        damageNumberLabel.text = damageUp + "%";
        costLabel.text = GamePoorManager.GetNumberToString(GamePoorManager._instance.DamageUpCoser);
    }
    //刷新面板2
    public void UpdatePanel()
    {
        // Convenience overload that uses the current damage upgrade cost.
        UpdatePanel(GamePoorManager._instance.DamageUpCoser);
    }

    private void UpdateParentPanel()
    {
        // SendMessageUpwards invokes OnGuidCheck on this object and its ancestors, reaching
        // BattleUpgradePanelController, which re-gates the tabs and refreshes the highlights.
        SendMessageUpwards("OnGuidCheck");
        UpdateParentParticle();
    }
    /// <summary>
    /// 激励视屏按钮
    /// </summary>
    public void OnAdBtnClick()
    {
        // Shows the ad only when it is loaded; otherwise the click does nothing.
        if (AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED"))
        {
            AndroidCallHelper._instance.CallShowRewardAd("REWARD_UPGRADE_SPEED");
            AndroidCallHelper._instance.LogEvent("click_upgrade_rw_btn", "click");
        }

    }

    public void WatchAdFinished(string msg)
    {
        // The message is split on commas, and element 1 is the ad slot id; a non-empty message
        // without a comma throws IndexOutOfRangeException at the index.
        if (msg == string.Empty)
        {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }
        string[] strings = msg.Split(',');
        // Acts only for this slot while the damage tab is recorded. The upgrade uses
        // DamageUp(false) with no coin check, and the upgrade effect is delayed by 0.5 seconds
        // through Invoke by method name, so LateSpeedUpgrade must keep its name.
        if (strings[1] == "REWARD_UPGRADE_SPEED" && GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.DamagePanel)
        {
            Invoke("LateSpeedUpgrade", 0.5f);
            GamePoorManager._instance.ClearStillLevel();
            GamePoorManager._instance.DamageUp(false);
            UpdatePanelText();
            AndroidCallHelper._instance.LogEvent("upgrade_rw_finish", strings[1]);
            watchAdUpgradeButton.gameObject.SetActive(false);
            damageUpButton.gameObject.SetActive(true);
            UpdatePanel();
        }
    }

    void LateSpeedUpgrade()
    {
        Player.ShowUpgradeEffect();
    }

    public void WatchAdClosed(string msg)
    {
        if (msg == string.Empty)
        {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }
        string[] strings = msg.Split(',');
        // Closing the ad resets the buttons for this slot whatever tab is recorded, and
        // UpdatePanel runs for any non-empty message.
        if (strings[1] == "REWARD_UPGRADE_SPEED")
        {
            GamePoorManager._instance.ClearStillLevel();
            watchAdUpgradeButton.gameObject.SetActive(false);
            damageUpButton.gameObject.SetActive(true);
        }
        UpdatePanel();
    }

    //更新父节点上升级按钮上的光效状态
    public void UpdateParentParticle()
    {
        // Reaches BattleUpgradePanelController.OnUpgradeHightLightStateUpdate so the tab highlight
        // reflects the new cost and coin balance.
        SendMessageUpwards("OnUpgradeHightLightStateUpdate");
    }
    //隐藏界面
    public void HidenDamageUpBtn()
    {
        // Hides only the paid upgrade button; the ad button's visibility is left unchanged.
        damageUpButton.gameObject.SetActive(false);
    }

    public void ShowDamageUpBtn()
    {
        // Shows the paid upgrade button again, leaving the ad button unchanged.
        damageUpButton.gameObject.SetActive(true);
    }

}
