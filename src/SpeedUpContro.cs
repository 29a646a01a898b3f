/*
 * Runs the fire-speed upgrade tab. It shows rounds per second and the upgrade cost, and offers
 * either a paid upgrade button or a rewarded-ad upgrade button in its place. UpdatePanel picks
 * which button shows and whether the paid one is enabled. It reruns on every coin change and after
 * each upgrade or ad callback. Ad results arrive through AndroidCallHelper events as
 * comma-separated messages whose second field names the placement. After an upgrade, the parent
 * panel is notified through SendMessageUpwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedUpContro : MonoBehaviour {

    private PlayerController player;
    private UILabel speedNumberLabel;
    private UIButton speedUpButton;
    private UIButton watchAdUpgradeButton;
    private Animator watchAdAnimator;
    private UILabel costLabel;
    private Animator shakeAnimator;

    private void Awake()
    {
        speedNumberLabel = transform.Find("Label-FireSpeedNumber").GetComponent<UILabel>();
        speedUpButton = transform.Find("Button-UpGrade").GetComponent<UIButton>();
        watchAdUpgradeButton = transform.Find("Button-AdUpdate").GetComponent<UIButton>();
        watchAdAnimator = watchAdUpgradeButton.GetComponent<Animator>();
        watchAdUpgradeButton.onClick.Add(new EventDelegate(OnAdBtnClick));
        shakeAnimator = speedUpButton.GetComponent<Animator>();
        costLabel = speedUpButton.GetComponentInChildren<UILabel>();
        speedUpButton.onClick.Add(new EventDelegate(OnSpeedUpClick));
    }


    // Use this for initialization  
    void Start () {
        UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        // The coin amount passed by the event is ignored. The cost is read again, so the button's
        // enabled state tracks the current balance.
        GamePoorManager._instance.UpdateCoinEvent += coin => UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        AndroidCallHelper._instance.mRewardAdFinishEvent += WatchAdFinished;
        AndroidCallHelper._instance.mRewardAdCloseEvent += WatchAdClosed;
    }

    public   void OnSpeedUpClick()
    {
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.SpeedUpCoser))
        {
            GamePoorManager._instance.SpeedUp(true);
            UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
            Player.ShowUpgradeEffect();
            UpdateParentPanel();
        }
        else
        {
            // When coins fall short, the button is greyed out and disabled instead of upgrading.
            // The analytics event below is logged in both cases.
            shakeAnimator.SetBool("Shake", false);
            speedUpButton.enabled = false;
            speedUpButton.SetState(UIButtonColor.State.Disabled,true);
        }

        AndroidCallHelper._instance.LogEvent("upgrade_speed", "speedup");
    }

    /// <summary>
    /// Guide-step variant: it skips the coin check and calls GuideSpeedUp in place of SpeedUp.
    /// </summary>
    public void OnGuideSpeedUpClick()
    {
        GamePoorManager._instance.GuideSpeedUp();
        UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        Player.ShowUpgradeEffect();
        UpdateParentPanel();
    }
   

    public void WatchAdFinished(string msg)
    {
        if (msg == string.Empty)
        {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }
        // Reading items[1] requires at least one comma in the message.
        string[] items = msg.Split(',');
        // The placement is shared by the four tabs: only the shown tab, whose ad button it was,
        // takes the upgrade.
        if (items[1] == "REWARD_UPGRADE_SPEED" && GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.SpeedPanel)
        {
            // The effect is delayed by half a second through Invoke, which calls LateSpeedUpgrade
            // by name, so that method must keep its name.
            Invoke("LateSpeedUpgrade", 0.5f);
            GamePoorManager._instance.ClearStillLevel();
            GamePoorManager._instance.SpeedUp(false);
            UpdatePanelText(GamePoorManager._instance.SpeedUpCoser);
            AndroidCallHelper._instance.LogEvent("upgrade_rw_finish", items[1]);
            watchAdUpgradeButton.gameObject.SetActive(false);
            speedUpButton.gameObject.SetActive(true);
            UpdatePanel();
        }
    }

    private void LateSpeedUpgrade() {
        Player.ShowUpgradeEffect();
    }

    public void WatchAdClosed(string msg)
    {
        if(msg == string.Empty)
        {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }
        string[] items = msg.Split(',');
        // Only the speed placement swaps back to the paid button on close, but the panel refresh
        // below runs for any placement.
        if (items[1]== "REWARD_UPGRADE_SPEED") {
            GamePoorManager._instance.ClearStillLevel();
            watchAdUpgradeButton.gameObject.SetActive(false);
            speedUpButton.gameObject.SetActive(true);
        }
        UpdatePanel();
    }

    public void UpdatePanel(int coser)
    {
        UpdatePanelText(coser);
        if (GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.SpeedPanel)
        {
            bool show = AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED");
            // The ad button shows only when GamePoorManager allows it and the speed placement has
            // an ad loaded. It then replaces the paid button and starts shaking.
            if (GamePoorManager._instance.CanShowAdUpgradebtn() && show)
            {
                watchAdUpgradeButton.gameObject.SetActive(true);
                watchAdAnimator.SetBool("Shake", true);
                speedUpButton.gameObject.SetActive(false);
            }
            else
            {
                watchAdUpgradeButton.gameObject.SetActive(false);
                speedUpButton.gameObject.SetActive(true);
                // If the upgrade is affordable, the button is enabled, set to Normal and shaking.
                // Otherwise it is disabled, greyed out and still.
                if (GamePoorManager._instance.CouldPay(coser))
                {
                    shakeAnimator.SetBool("Shake", true);
                    speedUpButton.enabled = true;
                    speedUpButton.SetState(UIButtonColor.State.Normal,true);
                }
                else
                {
                    shakeAnimator.SetBool("Shake", false);
                    speedUpButton.enabled = false;
                    speedUpButton.SetState(UIButtonColor.State.Disabled,true);
                }
            }
        }
        else
        {
            // Off the speed tab, the ad button is always hidden, and the paid button follows the
            // same CouldPay rule as above.
            watchAdUpgradeButton.gameObject.SetActive(false);
            speedUpButton.gameObject.SetActive(true);
            if (GamePoorManager._instance.CouldPay(coser))
            {
                shakeAnimator.SetBool("Shake", true);
                speedUpButton.enabled = true;
                speedUpButton.SetState(UIButtonColor.State.Normal,true);
            }
            else
            {
                shakeAnimator.SetBool("Shake", false);
                speedUpButton.enabled = false;
                speedUpButton.SetState(UIButtonColor.State.Disabled,true);
            }
        }
    }
    /// <summary>
    /// 更新Panel上的文字
    /// </summary>
    /// <param name="coser"></param>
    private void UpdatePanelText(int coser)
    {
        // The speed label adds an "RPS" suffix. The cost is formatted by
        // GamePoorManager.GetNumberToString.
        speedNumberLabel.text = GamePoorManager._instance.BulletNumberPerSecond + "RPS";
        costLabel.text = GamePoorManager.GetNumberToString(coser);
    }

    public void UpdatePanel()
    {
        UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
    }

    public void UpdateParentPanel()
    {
        // SendMessageUpwards calls OnGuidCheck and then OnUpgradeHightLightStateUpdate on this
        // object and its parents. With Unity's default options, an error is logged if nothing
        // handles a message.
        SendMessageUpwards("OnGuidCheck");
        UpdateParentParticle();
    }

    public void UpdateParentParticle()
    {
        SendMessageUpwards("OnUpgradeHightLightStateUpdate");
    }

    public PlayerController Player
    {
        get {
            // The player is found by tag on first use and then cached. If the car is destroyed,
            // Unity's null check on the destroyed component makes the getter find the tagged
            // replacement.
            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER).GetComponent<PlayerController>();
            }
            return player;
        }
        set { player = value; }
    }

    public void OnAdBtnClick()
    {
        // Clicks do nothing when no ad is loaded. The upgrade itself only happens later, in
        // WatchAdFinished.
        if (AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED"))
        {
            AndroidCallHelper._instance.CallShowRewardAd("REWARD_UPGRADE_SPEED");
            AndroidCallHelper._instance.LogEvent("click_upgrade_rw_btn","click");
        }
    }

    /// <summary>
    /// These two methods toggle only the paid button, and the next UpdatePanel call overrides them.
    /// </summary>
    public void HidenSpeedUpBtn() {
        speedUpButton.gameObject.SetActive(false);
    }

    public void ShowSpeedUpBtn() {
        speedUpButton.gameObject.SetActive(true);
    }
}
