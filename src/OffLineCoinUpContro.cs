/*
 * Drives the offline coin-gain upgrade panel: it shows the current gain percent and upgrade price
 * and chooses between a paid upgrade button and a reward-ad upgrade button. GamePoorManager holds
 * the gain degree, the price, the coin balance and which panel type is current, and every coin
 * change re-runs UpdatePanel. The ad button replaces the paid one only while the OffLine panel
 * type is current, GamePoorManager allows it and the REWARD_UPGRADE_SPEED ad is loaded. After an
 * upgrade or an ad result the panel re-evaluates and notifies its ancestors with
 * SendMessageUpwards so they can refresh their particles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OffLineCoinUpContro : MonoBehaviour {

    private PlayerController player;
    private UILabel offLineCoinDegreenLabel;

    private UIButton AddOffLineDegreenButton;
    private UILabel costLabel;

    private Animator shakeAnimator;

    private UIButton watchAdUpgradeButton;
    private Animator watchAdAnimator;

  
    private void Awake() {
        offLineCoinDegreenLabel = transform.Find("Label-OffLineCoinGainNumber").GetComponent<UILabel>();

        AddOffLineDegreenButton = transform.Find("Button-UpGrade").GetComponent<UIButton>();
        shakeAnimator = AddOffLineDegreenButton.GetComponent<Animator>();
        costLabel = AddOffLineDegreenButton.GetComponentInChildren<UILabel>();
        AddOffLineDegreenButton.onClick.Add(new EventDelegate(OnOffLineUpBtnClick));

        watchAdUpgradeButton = transform.Find("Button-AdUpdate").GetComponent<UIButton>();
        watchAdAnimator = watchAdUpgradeButton.GetComponent<Animator>();
        watchAdUpgradeButton.onClick.Add(new EventDelegate(OnAdBtnClick));
    }

    private void Start() {

        // A coin change refreshes the panel against the price. Both the on-line and offline panels
        // share the REWARD_UPGRADE_SPEED placement.
        UpdatePanel(GamePoorManager._instance.OffLineUpCoser);
        GamePoorManager._instance.UpdateCoinEvent += coin => UpdatePanel(GamePoorManager._instance.OffLineUpCoser);
        AndroidCallHelper._instance.mRewardAdFinishEvent += WatchAdFinished;
        AndroidCallHelper._instance.mRewardAdCloseEvent += WatchAdClosed;
    }

    private void OnOffLineUpBtnClick() {
        // The paid path passes true to OffLineCoinGainUp and the ad path passes false; the click
        // is logged even when the player cannot pay.
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.OffLineUpCoser)) {
            GamePoorManager._instance.OffLineCoinGainUp(true);
            UpdatePanel(GamePoorManager._instance.OffLineUpCoser);
            Player.ShowUpgradeEffect();
            UpdateParentParticle();
        }
        AndroidCallHelper._instance.LogEvent("upgrade_offline_degeen", "offlinedegreen");
    }


    public void WatchAdFinished(string msg) {

        if (msg == string.Empty) {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }

        string[] values = msg.Split(',');

        // Requires the OffLine panel type to be current; otherwise the finish is ignored here.
        if (values[1] == "REWARD_UPGRADE_SPEED" && GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.OffLine) {
            // The upgrade effect plays 0.5 seconds later through Invoke by name, so
            // LateSpeedUpgrade must keep its name.
            Invoke("LateSpeedUpgrade", 0.5f);
            GamePoorManager._instance.ClearStillLevel();
            GamePoorManager._instance.OffLineCoinGainUp(false);
            UpdatePanelText();
            AndroidCallHelper._instance.LogEvent("upgrade_rw_finish", values[1]);
            watchAdUpgradeButton.gameObject.SetActive(false);
            AddOffLineDegreenButton.gameObject.SetActive(true);
            // UpdatePanel re-runs the button choice, so the ad button can come back at once if
            // GamePoorManager still allows it and an ad is loaded.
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

        if (values[1] == "REWARD_UPGRADE_SPEED") {
            GamePoorManager._instance.ClearStillLevel();
            watchAdUpgradeButton.gameObject.SetActive(false);
            AddOffLineDegreenButton.gameObject.SetActive(true);
        }

        // Runs after every non-empty close message, whatever its placement.
        UpdatePanel();
    }

    /// <summary>
    /// coser only decides affordability; the cost label always reads OffLineUpCoser.
    /// </summary>
    public void UpdatePanel(int coser) {

        if (GamePoorManager._instance.CurrentPanelType == ECurrentShpwPanel_Type.OffLine) {
            bool isADload = AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED");
            // When the ad path is not taken, the paid button shows and shakes only if the player
            // can afford it.
            if (GamePoorManager._instance.CanShowAdUpgradebtn()&&isADload) {
                watchAdUpgradeButton.gameObject.SetActive(true);
                watchAdAnimator.SetBool("Shake", true);
                AddOffLineDegreenButton.gameObject.SetActive(false);
            }else {
                watchAdUpgradeButton.gameObject.SetActive(false);
                AddOffLineDegreenButton.gameObject.SetActive(true);
                if (GamePoorManager._instance.CouldPay(coser)) {
                    shakeAnimator.SetBool("Shake", true);
                    AddOffLineDegreenButton.enabled = true;
                    AddOffLineDegreenButton.SetState(UIButtonColor.State.Normal, true);
                }
                else {
                    shakeAnimator.SetBool("Shake", false);
                    // Disabling the UIButton component and forcing the Disabled state keep its
                    // enabled flag and its colour state in step; the final true applies the state
                    // at once.
                    AddOffLineDegreenButton.enabled = false;
                    AddOffLineDegreenButton.SetState(UIButtonColor.State.Disabled, true);
                }
            }
        }else {
            // Outside the OffLine panel type the ad button is always hidden and only affordability
            // matters.
            watchAdUpgradeButton.gameObject.SetActive(false);
            AddOffLineDegreenButton.gameObject.SetActive(true);
            if (GamePoorManager._instance.CouldPay(coser)) {
                shakeAnimator.SetBool("Shake", true);
                AddOffLineDegreenButton.enabled = true;
                AddOffLineDegreenButton.SetState(UIButtonColor.State.Normal, true);
            }
            else {
                shakeAnimator.SetBool("Shake", false);
                AddOffLineDegreenButton.enabled = false;
                AddOffLineDegreenButton.SetState(UIButtonColor.State.Disabled, true);
            }
        }



        UpdatePanelText();   
    }

    /// <summary>
    /// Gain degree 1.3 gives 30%. Values that are not multiples of ten get one added, to make up
    /// for float truncation, so 1.29999 gives 29 then 30.
    /// </summary>
    private void UpdatePanelText() {
        int number = (int)((GamePoorManager._instance.OffLineCoinGainDegreen - 1f) * 100);

        if (number % 10 != 0) {
            number++;
        }

        offLineCoinDegreenLabel.text = number + "%";

        costLabel.text = GamePoorManager.GetNumberToString(GamePoorManager._instance.OffLineUpCoser);
    }

    public void UpdatePanel() {
        UpdatePanel(GamePoorManager._instance.OffLineUpCoser);
        UpdateParentParticle();
    }

    /// <summary>
    /// 更新上层金币面板的粒子状态
    /// </summary>
    public void UpdateParentParticle() {
        // SendMessageUpwards calls OnUpgradeHightLightStateUpdate on this object and on every
        // ancestor that defines it; with the default options, a missing receiver logs an error.
        SendMessageUpwards("OnUpgradeHightLightStateUpdate");
    }

    public void OnAdBtnClick() {
        // Does nothing if the ad is not loaded; no load is requested from here.
        if (AndroidCallHelper._instance.isRewardAdLoaded("REWARD_UPGRADE_SPEED")) {
            AndroidCallHelper._instance.CallShowRewardAd("REWARD_UPGRADE_SPEED");
            AndroidCallHelper._instance.LogEvent("click_upgrade_rw_btn", "click");
        }
    }

    public PlayerController Player {
        get {
            // Looks up the player by tag on first use and caches it; Unity's null check also
            // triggers a new lookup after the cached object is destroyed.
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
