/*
 * Shows the coins earned while offline and lets the player take them as they are or watch a reward
 * ad for twice the amount. ShowPanel stores the amount in mCoinNumber, turns off the input
 * collider and shows the double button only when the REWARD_OFFLINE_DOUBLE ad is loaded.
 * HidenPanel reverses this and clears the amount. Both payout paths add coins, call SaveTime and
 * then hide, so each one uses the amount before HidenPanel sets it to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OffLineCoinShowPanel : MonoBehaviour {

    public ParticleController gainCoinParticle;

    private TweenPosition moveTween;
    private UILabel coinNumberLabel;
    private UIButton collectBtn;
    private UIButton doubleWatchAdBtn;

    /// <summary>
    /// Holds the pending offline amount between ShowPanel and a payout; it is 0 once the panel is
    /// hidden.
    /// </summary>
    private int mCoinNumber;

    private BoxCollider2D inputBoxCollider;
    private Animator shakeAnim;


    private void Awake() {
        coinNumberLabel = transform.Find("Sprite-OffLineCoinBg/Label-OffLineCoin").GetComponent<UILabel>();
        collectBtn = transform.Find("Sprite-OffLineCoinBg/Button-Collection").GetComponent<UIButton>();
        doubleWatchAdBtn = transform.Find("Sprite-OffLineCoinBg/Button-Double").GetComponent<UIButton>();

        // An object tagged Input must exist when this panel wakes.
        inputBoxCollider = GameObject.FindGameObjectWithTag("Input").GetComponent<BoxCollider2D>();

        moveTween = GetComponent<TweenPosition>();

        collectBtn.onClick.Add(new EventDelegate(OnCollectClick));
        doubleWatchAdBtn.onClick.Add(new EventDelegate(OnDoubleWatchClick));

        shakeAnim = doubleWatchAdBtn.GetComponent<Animator>();

    }

    // Use this for initialization
    void Start () {
        // Finishing the ad pays double; closing it only hides the double button.
        AndroidCallHelper._instance.mRewardAdFinishEvent += DoubleAdFinished;
        AndroidCallHelper._instance.mRewardAdCloseEvent += DoubleAdClosed;
    }
	
    public void ShowPanel(int coinNumber) {

        moveTween.enabled = true;
        moveTween.PlayForward();
        mCoinNumber = coinNumber;
        // The Input collider stays off while the panel is up; HidenPanel turns it back on.
        inputBoxCollider.enabled = false;
        coinNumberLabel.text = GamePoorManager.GetNumberToString(coinNumber);

        bool isOfflineRederd = AndroidCallHelper._instance.isRewardAdLoaded("REWARD_OFFLINE_DOUBLE");
        if (isOfflineRederd) {
            doubleWatchAdBtn.gameObject.SetActive(true);
            shakeAnim.SetBool("Shake", true);
        }else {
            doubleWatchAdBtn.gameObject.SetActive(false);
        }
        AndroidCallHelper._instance.LogEvent("will_offline_reward", "REWARD_OFFLINE_DOUBLE|" + isOfflineRederd.ToString());
    }

   public void HidenPanel() {
        moveTween.PlayReverse();
        gainCoinParticle.ShowEffect();
        // Because the amount is cleared here, a payout run after hiding adds nothing.
        mCoinNumber = 0;
        inputBoxCollider.enabled = true;
    }


    public void OnCollectClick() {

        GamePoorManager._instance.AddCoin(mCoinNumber);
        GamePoorManager._instance.SaveTime();
        HidenPanel();
    }

    public void OnDoubleWatchClick() {
        if (AndroidCallHelper._instance.isRewardAdLoaded("REWARD_OFFLINE_DOUBLE")) {
            AndroidCallHelper._instance.CallShowRewardAd("REWARD_OFFLINE_DOUBLE");
            AndroidCallHelper._instance.LogEvent("click_offline_rw_btn", "click");
        }else {
            // If the ad is not ready, the click only requests a load, and the player must click
            // again once it has loaded.
            AndroidCallHelper._instance.CallLoadRewardAd("REWARD_OFFLINE_DOUBLE");
        }
    }


    public void DoubleAdFinished(string msg) {

        if (msg == string.Empty) {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }

        string[] values = msg.Split(',');

        if (values[1] == "REWARD_OFFLINE_DOUBLE") {
            Debug.Log("激励视屏关闭 ");
            // Pays double before HidenPanel clears mCoinNumber, so 150 pending grants 300.
            GamePoorManager._instance.AddCoin(mCoinNumber * 2);
            GamePoorManager._instance.SaveTime();
            AndroidCallHelper._instance.LogEvent("offline_rw_finish", values[1]);

            HidenPanel();
        }
    }

    public void DoubleAdClosed(string msg) {
        if (msg == string.Empty) {
            Debug.Log("离线双倍金币激励视屏关闭返回值为空");
            return;
        }

        string[] values = msg.Split(',');

        if (values[1] == "REWARD_OFFLINE_DOUBLE") {
            doubleWatchAdBtn.gameObject.SetActive(false);
        }
    }

}
