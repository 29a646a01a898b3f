/*
 * Drives the death panel: it slides in, offers revival through the REWARD_REVIVAL rewarded ad if
 * one is loaded, and counts down until the game moves on to the over page. AndroidCallHelper
 * events report ad completion and closing; a finished revival ad revives through BattleManager and
 * hides the panel, while the countdown or the Continue button hides it and calls ShowOverPage.
 */
using UnityEngine;

public class DiePanelContro : MonoBehaviour
{
    Transform againParent;
    UIButton againBtn;
    UIButton continueBtn;
    BattleManager battleManager;
    UILabel countDownLabel;
    Transform watchAdTransfrom;
    float countDownTimer;
    bool countDowning = false;
    Animator shakeAnimator;
    TweenPosition moveTween;
    FillContro fillContro;


    void Awake()
    {
        moveTween = GetComponent<TweenPosition>();

        watchAdTransfrom = transform.Find("Again-Reward");
        // watchAdTransfrom and againParent are both the Again-Reward child, so hiding either hides
        // the same group.
        againParent = transform.Find("Again-Reward");
        againBtn = againParent.Find("Button-Again").GetComponent<UIButton>();
        fillContro = againBtn.transform.Find("Sprite-Fill").GetComponent<FillContro>();
        continueBtn = transform.Find("Button-Continue").GetComponent<UIButton>();

        countDownLabel = againParent.Find("Label-CountDown").GetComponent<UILabel>();
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();

        againBtn.onClick.Add(new EventDelegate(OnAgainBtnClick));
        continueBtn.onClick.Add(new EventDelegate(OnContinueClick));

        shakeAnimator = againBtn.GetComponent<Animator>();
    }

    private void Start()
    {
        // Both ad callbacks check the placement name and ignore any other than REWARD_REVIVAL.
        AndroidCallHelper._instance.mRewardAdFinishEvent += RevivalAdFinished;
        AndroidCallHelper._instance.mRewardAdCloseEvent += RevivalAdClosed;
    }

    public void HidenDiePanel()
    {
        countDownTimer = 0;
        UnityEngine.Physics2D.autoSimulation = true;
        countDowning = false;
        MoveOut();
    }

    public void ShowDiePanel()
    {
        MoveIn();
        continueBtn.gameObject.SetActive(false);
        countDowning = true;

        fillContro.ShowFillAnimation();

        bool rewardAdState = AndroidCallHelper._instance.isRewardAdLoaded("REWARD_REVIVAL");
        if (rewardAdState)
        {
            againParent.gameObject.SetActive(true);
            shakeAnimator.SetBool("Shake", true);
        }
        else
        {
            againParent.gameObject.SetActive(false);
            // With no ad loaded, the revival group is hidden, a load is requested, and the timer
            // starts at 4.0 rather than its current value, so the Continue and auto-continue
            // thresholds in Update come sooner.
            countDownTimer = 4.0f;
            AndroidCallHelper._instance.CallLoadRewardAd("REWARD_REVIVAL");
        }

        AndroidCallHelper._instance.LogEvent("will_revival_reward", rewardAdState.ToString());
    }


    public void RevivalAdFinished(string msg)
    {
        if (msg == string.Empty)
        {
            Debug.Log("激励视屏关闭返回值为空");
        }
        else
        {
            // The message is comma separated and its second field is the ad placement name.
            string[] msgs = msg.Split(',');
            if (msgs[1] == "REWARD_REVIVAL")
            {
                Debug.Log("激励视屏关闭 复活处理 ");
                battleManager.Revival();
                AndroidCallHelper._instance.LogEvent("revival_rw_finish", msgs[1]);
                HidenDiePanel();
            }
        }

    }

    public void RevivalAdClosed(string msg)
    {
        if (msg == string.Empty)
        {
            Debug.Log("激励视屏关闭返回值为空");
        }
        else
        {
            string[] msgs = msg.Split(',');
            if (msgs[1] == "REWARD_REVIVAL")
            {
                watchAdTransfrom.gameObject.SetActive(false);
            }
        }
    }


    void Update()
    {
        if (countDowning)
        {
            countDownTimer += Time.deltaTime;
            // The label shows PARAMS_SIX minus elapsed time, cut to a whole number.
            countDownLabel.text = ((int)(GamePoorManager.PARAMS_SIX - countDownTimer)).ToString();
            if (countDownTimer >= GamePoorManager.PARAMS_TWO)
            {
                continueBtn.gameObject.SetActive(true);
            }
            if (countDownTimer > GamePoorManager.PARAMS_FIVE)
            {
                // Clearing countDowning first makes the automatic continue fire only once per
                // showing.
                countDowning = false;
                againParent.gameObject.SetActive(false);
                countDownTimer = 0;
                OnContinueClick();
            }
        }
    }

    private void OnAgainBtnClick()
    {
        AndroidCallHelper._instance.CallShowRewardAd("REWARD_REVIVAL");
        AndroidCallHelper._instance.LogEvent("click_revival_rw_btn", "click");
    }

    private void OnContinueClick()
    {
        // Hiding resets the timer and sets Physics2D.autoSimulation back to true before the over
        // page is shown.
        HidenDiePanel();
        battleManager.ShowOverPage();
    }

    private void MoveIn()
    {
        // The tween is enabled before playing so it runs even if it was left disabled.
        moveTween.enabled = true;
        moveTween.PlayForward();
        shakeAnimator.SetBool("Shake", true);
    }

    private void MoveOut()
    {
        moveTween.PlayReverse();
    }
}
