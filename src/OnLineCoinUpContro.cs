/*
 * Drives the online coin-gain upgrade panel in the same way as the offline one: it shows the gain
 * percent and price from GamePoorManager and swaps between a paid upgrade button and a
 * REWARD_UPGRADE_SPEED ad button. Start renders the panel once and again on each coin change. The
 * ad finish and close handlers act only for that placement, and the finish handler also requires
 * the OnLine panel type to be current. After a paid upgrade, an ad finish or an ad close, the
 * panel messages its ancestors with OnGuidCheck and then OnUpgradeHightLightStateUpdate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnLineCoinUpContro : MonoBehaviour {

    private PlayerController player;

    private UILabel onLineCoinDegreenLabel;

    private UIButton AddOnLineDegreenButton;
    private UILabel costLabel;

    private Animator shakeAnimator;

    private UIButton watchAdUpgradeButton;
    private Animator watchAdAnimator;

    private void Awake() {
        onLineCoinDegreenLabel = transform.Find("Label-OnLineCoinGainNumber").GetComponent<UILabel>();

        AddOnLineDegreenButton = transform.Find("Button-UpGrade").GetComponent<UIButton>();
        shakeAnimator = AddOnLineDegreenButton.GetComponent<Animator>();
        costLabel = AddOnLineDegreenButton.GetComponentInChildren<UILabel>();
        AddOnLineDegreenButton.onClick.Add(new EventDelegate(OnLineDegreenUp));

        watchAdUpgradeButton = transform.Find("Button-AdUpdate").GetComponent<UIButton>();
        watchAdAnimator = watchAdUpgradeButton.GetComponent<Animator>();
        watchAdUpgradeButton.onClick.Add(new EventDelegate(OnAdBtnClick));
    }

    private void Start() {

        UpdatePanel(GamePoorManager._instance.OnLineUpCoser);
        GamePoorManager._instance.UpdateCoinEvent += coin => UpdatePanel(GamePoorManager._instance.OnLineUpCoser);
        AndroidCallHelper._instance.mRewardAdFinishEvent += WatchAdFinished;
        AndroidCallHelper._instance.mRewardAdCloseEvent += WatchAdClosed;
    }

    private void OnLineDegreenUp() {
        // The paid path passes true to OnLineCoinGainUp and the ad reward passes false; the click
        // is logged whether or not the player could pay.
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.OnLineUpCoser)) {
            GamePoorManager._instance.OnLineCoinGainUp(true);
            UpdatePanel(GamePoorManager._instance.OnLineUpCoser);
            Player.ShowUpgradeEffect();
            UpdateParentPanel();
        }
        AndroidCallHelper._instance.LogEvent("upgrade_online_degeen", "onlinedgreenup");
    }

    /// <summary>
    /// The button choice is keyed on the OnLine panel type: the ad button takes the paid button's
    /// place only when GamePoorManager allows it and the ad is loaded.
    /// </summary>
    public void UpdatePanel(int coser) {

        if (GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.OnLine) {
            bool isADload = AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED");
            if (GamePoorManager._instance.CanShowAdUpgradebtn()&&isADload) {
                watchAdUpgradeButton.gameObject.SetActive(true);
                watchAdAnimator.SetBool("Shake", true);
                AddOnLineDegreenButton.gameObject.SetActive(false);
            }else {
                watchAdUpgradeButton.gameObject.SetActive(false);
                AddOnLineDegreenButton.gameObject.SetActive(true);
                // The shake animation, the button's enabled flag and its state all follow
                // affordability at coser; with CouldPay false the button is disabled and does not
                // shake.
                if (GamePoorManager._instance.CouldPay(coser)) {
                    shakeAnimator.SetBool("Shake", true);
                    AddOnLineDegreenButton.enabled = true;
                    AddOnLineDegreenButton.SetState(UIButtonColor.State.Normal, true);
                } else {
                    shakeAnimator.SetBool("Shake", false);
                    AddOnLineDegreenButton.enabled = false;
                    AddOnLineDegreenButton.SetState(UIButtonColor.State.Disabled, true);
                }
            }   
        }else {
            // When another panel type is current, the ad button is always hidden.
            watchAdUpgradeButton.gameObject.SetActive(false);
            AddOnLineDegreenButton.gameObject.SetActive(true);
            if (GamePoorManager._instance.CouldPay(coser)) {
                shakeAnimator.SetBool("Shake", true);
                AddOnLineDegreenButton.enabled = true;
                AddOnLineDegreenButton.SetState(UIButtonColor.State.Normal, true);
            } else {
                shakeAnimator.SetBool("Shake", false);
                AddOnLineDegreenButton.enabled = false;
                AddOnLineDegreenButton.SetState(UIButtonColor.State.Disabled, true);
            }
        }
        


        UpdatePanelText();
    }

    /// <summary>
    /// 1.3 gives 30%. Values off a multiple of ten are bumped by one, so a truncated 19 shows as
    /// 20.
    /// </summary>
    private void UpdatePanelText() {
        int number = (int)((GamePoorManager._instance.OnLineCoinGainDegreen - 1f) * 100);

        // Example: a degree of 1.5 gives exactly 50, a multiple of ten, so the label stays at 50%.
        if (number % 10 != 0) {
            number++;
        }

        onLineCoinDegreenLabel.text = number + "%";

        // The cost label reads OnLineUpCoser directly rather than the coser passed to UpdatePanel.
        costLabel.text = GamePoorManager.GetNumberToString(GamePoorManager._instance.OnLineUpCoser);
    }

    public void UpdatePanel() {
        UpdatePanel(GamePoorManager._instance.OnLineUpCoser);
        UpdateParentPanel();
    }

    /// <summary>
    /// 通知上层金币按钮， 判断是否要显示获得金币过低，来升级高亮翅膀的引导。
    /// </summary>
    public void UpdateParentPanel() {
        // Both messages go to this object and to every ancestor that defines a method of that
        // name; with the default options, a missing receiver logs an error.
        SendMessageUpwards("OnGuidCheck");
        UpdateParentParticle();
    }

    /// <summary>
    /// 通知上层金币控制器，控制粒子的状态
    /// </summary>
    public void UpdateParentParticle() {
        SendMessageUpwards("OnUpgradeHightLightStateUpdate");
    }

    public void OnAdBtnClick() {
        // If the ad is not loaded the click does nothing; no load is requested here.
        if (AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED")) {
            AndroidCallHelper._instance.CallShowRewardAd("REWARD_UPGRADE_SPEED");
            AndroidCallHelper._instance.LogEvent("click_upgrade_rw_btn", "click");

        }
    }

    #region 跨平台调用
    public void WatchAdFinished(string msg) {

        if (msg == string.Empty) {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }

        string[] values = msg.Split(',');

        // The ad finish grants OnLineCoinGainUp(false), and the effect plays 0.5 seconds later.
        // The same event also reaches the other panels; only the shown one upgrades.
        if (values[1] == "REWARD_UPGRADE_SPEED" && GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.OnLine) {
            // LateSpeedUpgrade is invoked by name, so it must keep that name.
            Invoke("LateSpeedUpgrade", 0.5f);
            GamePoorManager._instance.ClearStillLevel();
            GamePoorManager._instance.OnLineCoinGainUp(false);
            UpdatePanelText();
            AndroidCallHelper._instance.LogEvent("upgrade_rw_finish", values[1]);
            watchAdUpgradeButton.gameObject.SetActive(false);
            AddOnLineDegreenButton.gameObject.SetActive(true);

            // UpdatePanel also notifies the ancestors, and it may bring the ad button back if the
            // ad is still allowed and loaded.
            UpdatePanel();
        }
    }

    private void LateSpeedUpgrade() {
        Player.ShowUpgradeEffect();
    }

    public void WatchAdClosed(string msg) {
        if (msg == string.Empty) {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }

        string[] values = msg.Split(',');

        // Unlike the finish handler, this branch does not check the panel type, so a close for
        // this placement resets the buttons here whichever panel is current, and UpdatePanel then
        // re-decides them.
        if (values[1] == "REWARD_UPGRADE_SPEED") {
            GamePoorManager._instance.ClearStillLevel();
            watchAdUpgradeButton.gameObject.SetActive(false);
            AddOnLineDegreenButton.gameObject.SetActive(true);
            UpdatePanel();
        }
    }

    #endregion

    public PlayerController Player {
        get {
            // Cached after the first tag lookup; a destroyed or unset player triggers a fresh
            // lookup.
            if (player == null) {
                player = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_PLAYER).GetComponent<PlayerController>();
            }
            return player;
        }

        set {
            player = value;
        }
    }
}
