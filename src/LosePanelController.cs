/*
 * Runs the game-over panel: it slides in with a tween, fills in score, best score, level and
 * progress, and offers a reward ad that pays doubled coins. BattleManager supplies the coin base
 * and the values for the game-over log, and GamePoorManager stores the best score and the coins.
 * AndroidCallHelper checks, loads and shows ads and raises finish and close events, which come
 * back through the handlers subscribed in Start; those handlers act only for the REWARD_LOSE_COIN
 * placement. The continue button reloads the main02 scene and may show an interstitial first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LosePanelController : MonoBehaviour {
    public ParticleController colorTailController;
    public ParticleController gainCoinParticle;

    #region 缓存成员
    private UILabel currentLvLabel;
    private UILabel nextLvLabel;
    private UILabel currentScoreText;
    private UILabel bestScoreText;
    private UISlider expSlider;
    private UILabel completeText;
    private UIButton watchAdBtn;
    private UILabel gainCoinLabel;
    private UILabel bounsLabel;
    private UISprite bottmBackSprite;

    private UIButton continueBtn;

    private Animator shakeAnimator;
    #endregion

    private BattleManager battleManager;
    private TweenPosition moveTween;

    private void Awake() {
        #region 获得成员
        // Each lookup goes by child path, so renaming or moving a child makes Find return null and
        // the following GetComponent throw.
        currentScoreText = transform.Find("Label-Score").GetComponent<UILabel>();
        bestScoreText = transform.Find("Label-BestScore").GetComponent<UILabel>();
        completeText = transform.Find("Label-CompletePercent").GetComponent<UILabel>();
        expSlider = transform.Find("Progress-Exp").GetComponent<UISlider>();
        continueBtn = transform.Find("Button-Continue").GetComponent<UIButton>();
        currentLvLabel = transform.Find("Progress-Exp/Label-CurrentLv").GetComponent<UILabel>();
        nextLvLabel = transform.Find("Progress-Exp/Label-NextLv").GetComponent<UILabel>();
        bottmBackSprite = transform.Find("Sprite-BackBottom").GetComponent<UISprite>();
        bounsLabel = transform.Find("Label-Bouns").GetComponent<UILabel>();
        moveTween = GetComponent<TweenPosition>();
        watchAdBtn = transform.Find("Button-GainCoin").GetComponent<UIButton>();
        shakeAnimator = watchAdBtn.GetComponent<Animator>();

        gainCoinLabel = watchAdBtn.gameObject.GetComponentInChildren<UILabel>();
        #endregion

        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER)
            .GetComponent<BattleManager>();

        continueBtn.onClick.Add(new EventDelegate(OnContinue));
        watchAdBtn.onClick.Add(new EventDelegate(WatchAdClick));
    }

    // Use this for initialization
    void Start () {
        // The helper's events are shared with other panels, so each handler here checks the
        // placement name in the message before acting.
        AndroidCallHelper._instance.mRewardAdFinishEvent += WatchAdGainCoinFinished;
        AndroidCallHelper._instance.mRewardAdCloseEvent +=RevivalAdClosed;

        shakeAnimator.SetBool("Shake", true);
	}

    public void HidenPanel() {
        MoveOut();
    }

    public void UpdateLosePanel(int currentScore,int bestScore,int currentLevel,float sliderValue) {
        // A new best score is saved to GamePoorManager and also shown, so the label never shows a
        // best below the current score.
        if (currentScore>bestScore) {
            GamePoorManager._instance.BestScore = currentScore;
            bestScore = currentScore;
        }

        currentLvLabel.text = currentLevel.ToString();
        nextLvLabel.text = (currentLevel + 1).ToString();

        currentScoreText.text = currentScore.ToString();

        bestScoreText.text = "Best ：" +bestScore.ToString();

        expSlider.value = sliderValue;

        // The percentage truncates: a sliderValue of 0.456 gives 45.6, cast to 45, shown as "45%
        // Completed".
        completeText.text = ((int)(sliderValue * 100)).ToString()+"%  Completed";

        AndroidCallHelper._instance.LogEvent("lose_percent",sliderValue.ToString());
    }

    private void OnContinue() {

        bool isInstitialLoad = AndroidCallHelper._instance.isInstatialAdLoaded("INSTITIAL_REVIVAL");

        // The interstitial is eligible past level index 5 or after two or more deaths on the
        // level, and only if GamePoorManager allows one now; for example, index 3 with 2 deaths
        // qualifies.
        if ((GamePoorManager._instance.CurrentLevelIndex>5||GamePoorManager._instance.CurreltLvDieNumber>=2)
            && GamePoorManager._instance.CanShowInstitialAd()) {

         
            AndroidCallHelper._instance.LogEvent("will_lose_sti", isInstitialLoad.ToString());
            if (isInstitialLoad) {
                AndroidCallHelper._instance.CallShowInstatialAd("INSTITIAL_REVIVAL");
            }
        }else {
            // A load is requested only when the eligibility test fails, so an eligible but
            // unloaded ad is neither shown nor loaded here.
            AndroidCallHelper._instance.CallLoadInstatialAd("INSTITIAL_REVIVAL");
        }
        SceneManager.LoadScene("main02");
    }

    public void ShowPanel() {
        MoveIn();
        // The label shows double the battle's ad coin amount, so a base of 15 shows 30; a base of
        // 0 or less doubles to below 2 and shows 36 instead.
        int number = battleManager.GetWatchAdGainCoin();
        number = number * 2;
        GamePoorManager._instance.AddTotalLevel();
        colorTailController.ShowEffect();
        gainCoinLabel.text = GamePoorManager.GetNumberToString(number<2?36:number);
        // The game-over log joins RevivalTime, Score and LvCoin with '|' separators.
        AndroidCallHelper._instance.LogEvent("game_over", battleManager.RevivalTime.ToString() + 
            "|" + battleManager.Score.ToString() + "|" + battleManager.LvCoin.ToString());

        bool isRewardAdLoaded = AndroidCallHelper._instance.isRewardAdLoaded("REWARD_LOSE_COIN");
        // The ad button, bottmBackSprite and bounsLabel always show or hide as one group; if the
        // ad is not ready they hide and a load is requested, and nothing here shows them again
        // when that load completes.
        if (isRewardAdLoaded) {
            watchAdBtn.gameObject.SetActive(true);
            bottmBackSprite.gameObject.SetActive(true);
            bounsLabel.gameObject.SetActive(true);
        }else {
            watchAdBtn.gameObject.SetActive(false);
            bottmBackSprite.gameObject.SetActive(false);
            bounsLabel.gameObject.SetActive(false);
            AndroidCallHelper._instance.CallLoadRewardAd("REWARD_LOSE_COIN");
        }
 
        AndroidCallHelper._instance.LogEvent("will_losecoin_reward", isRewardAdLoaded.ToString());
        // Forces a full garbage collection each time the panel appears.
        System.GC.Collect();
        HidenContinueBtn();

        // Continue stays hidden for 2 seconds; Invoke finds ShowContinueBtn by its name, so that
        // method must keep its name.
        Invoke("ShowContinueBtn", 2f);
    }
    #region 跨平台调用
    public void RevivalAdClosed(string msg) {

        if (msg == string.Empty) {
            Debug.Log("激励视屏关闭返回值为空");
            return;
        }

        // Messages are comma-separated, with the placement name in the second field.
        string[] values = msg.Split(',');

        // Closing the lose-coin ad hides the button group, whether or not a reward was paid.
        if (values[1] == "REWARD_LOSE_COIN") {
            watchAdBtn.gameObject.SetActive(false);
            bottmBackSprite.gameObject.SetActive(false);
            bounsLabel.gameObject.SetActive(false);
        }
    }

    public void WatchAdGainCoinFinished(string msg) {
        Debug.Log("游戏层 挂逼奖励视屏回调");
        if (msg == string.Empty) {
            Debug.Log("激励视屏看完返回值为空");
            return;
        }

        string[] values = msg.Split(',');

        if (values[1] == "REWARD_LOSE_COIN") {

            // The grant recomputes the amount from BattleManager at callback time; a doubled value
            // of exactly 0 is granted as 36.
            int number = battleManager.GetWatchAdGainCoin();
            number = number * 2;
            GamePoorManager._instance.AddCoin(number==0?36:number);
            watchAdBtn.gameObject.SetActive(false);
            bottmBackSprite.gameObject.SetActive(false);
            bounsLabel.gameObject.SetActive(false);
            gainCoinParticle.ShowEffect();
            AndroidCallHelper._instance.LogEvent("losecoin_rw_finish", values[1]);
        }
    }

    #endregion


    public void HidenContinueBtn() {
        continueBtn.gameObject.SetActive(false);
    }

    public void ShowContinueBtn() {
        continueBtn.gameObject.SetActive(true);
    }

    public void WatchAdClick() {
        AndroidCallHelper._instance.CallShowRewardAd("REWARD_LOSE_COIN");
        AndroidCallHelper._instance.LogEvent("click_losecoin_rw_btn", "click");
        Debug.Log("播放结算动画");
    }

    public void MoveIn() {
        // MoveIn enables the tween before playing it forward; MoveOut only plays it in reverse
        // from wherever it stands.
        moveTween.enabled = true;
        moveTween.PlayForward();
    }

    public void MoveOut() {
        moveTween.PlayReverse();
    }
}
