/*
 * Shows the player's coin count. It gives the label a short scale bump whenever UpdateCoin is
 * called, and it slides the panel away after hidenFame counted frames without a coin update.
 * Update keeps the label in step with GamePoorManager.PlayerCoinNumber, advances the bump
 * animation and counts the hide timer. UpdateCoin either brings the hidden panel back or restarts
 * the timer.
 */
using UnityEngine;

/// <summary>
/// 金币显示控制器
/// </summary>
public class CoinPanelContro : MonoBehaviour
{
    /// <summary>
    /// Bump size per remaining frame: the bump starts at 1.0475, peaks at 1.1425 with 3 frames
    /// left and falls by 0.0475 each frame until the frame count reaches 1, then goes back to 1.
    /// </summary>
    const float SCALE_FACTORY = 0.0475f;//面板每帧放大倍数
    private UILabel coinText;//金币数目
    private int currentAnimFrame = 0;//动作的帧数(用来计算大小)
    private TweenPosition moveTween;//平移动画
    private int hidenTimer = 0;//隐藏计数器
    private bool isHiden = false;//是否隐藏
    private BattleManager battleManager;
    private int showCoinNumber = 0;//显示的金币值
    /// <summary>
    /// Number of counted Update frames without a coin change before the panel slides out; for
    /// example, 90 frames.
    /// </summary>
    public int hidenFame = 90;


    private void Awake()
    {
        coinText = GetComponentInChildren<UILabel>();
        moveTween = GetComponentInChildren<TweenPosition>();
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();
    }
    public void Start()
    {
        showCoinNumber = GamePoorManager._instance.PlayerCoinNumber;
    }

    // Update is called once per frame
    void Update()
    {
        ShowScoreScaleAnim();
        // Mathf.Lerp clamps t to 0..1, so with t = 3 showCoinNumber becomes PlayerCoinNumber on
        // every frame, and the label follows the stored coin count.
        showCoinNumber = (int)Mathf.Lerp(showCoinNumber, GamePoorManager._instance.PlayerCoinNumber, 3f);
        coinText.text = GamePoorManager.GetNumberToString(showCoinNumber);
        if (!isHiden)
        {
            // In the listed states the timer is frozen and the panel stays put; counting happens
            // only in other states, such as normal play.
            if (battleManager.GameState == EGameState.GameStart || battleManager.GameState == EGameState.GameWin || battleManager.GameState == EGameState.GameLose || battleManager.GameState == EGameState.GameGuideEnd || battleManager.GameState == EGameState.GameGuideStart
                || battleManager.GameState == EGameState.PlayInsti || battleManager.GameState == EGameState.GameGuideEnd)
            {
                return;
            }
            hidenTimer++;
            // Once it moves out, isHiden stops further counting; the timer is only reset by MoveIn
            // or UpdateCoin.
            if (hidenTimer>=hidenFame)
            {
                MoveOut();
            }
        }
    }
    /// <summary>
    /// The text written here is replaced by Update's value on the next frame; the call mainly
    /// triggers the bump and the show-or-reset logic.
    /// </summary>
    public void UpdateCoin(int coinToSet)
    {
        coinText.text = GamePoorManager.GetNumberToString(coinToSet);
        ShowScaleAnim();
        if (isHiden)
        {
            MoveIn();
        }
        else
        {
            hidenTimer = 0;
        }
    }

    public void ShowScaleAnim()
    {
        // A new bump starts only after the previous one has fully finished (frame below 0); calls
        // during the four animated frames are ignored.
        if (currentAnimFrame<0)
        {
            transform.localScale = Vector2.one + new Vector2(SCALE_FACTORY, SCALE_FACTORY);
            currentAnimFrame = 4;
        }
    }

    private void ShowScoreScaleAnim()
    {
        // Runs every frame; after reaching 0 the counter keeps falling below zero and the scale is
        // left alone, which is what allows ShowScaleAnim to start again.
        currentAnimFrame--;
        if (currentAnimFrame > 0)
        {
            transform.localScale = new Vector2(1f + SCALE_FACTORY * currentAnimFrame, 1f + SCALE_FACTORY * currentAnimFrame);
        }
        else if (currentAnimFrame == 0)
        {
            transform.localScale = Vector3.one;
        }
    }
    public void MoveIn()
    {
        // Forward plays toward the tween's end position, so for this panel the end position is the
        // visible one and the start position is the hidden one.
        isHiden = false;
        hidenTimer = 0;
        moveTween.PlayForward();
    }

    public void MoveOut()
    {
        isHiden = true;
        moveTween.PlayReverse();
    }
}
