/*
 * Controls the top battle HUD: a score label, an experience slider with labels for the current and
 * next level, and a pause button. Awake caches the children and hooks up the pause click. Start
 * hides the HUD by playing its tween in reverse, and ShowPanel plays it forward. Pausing freezes
 * game time, marks the battle paused and opens the pause panel.
 */
using UnityEngine;
/// <summary>
/// 战斗场景上方UI
/// </summary>
public class BattleUpperUIController : MonoBehaviour
{
    public PausePanelContro pausePanelContro;//暂停界面
    private TweenPosition moveTween;
    private ScoreContro scoreContro;//积分显示控制
    private SliderExpContro expContro;
    private UILabel currentLvLabel;//当前区域等级显示
    private UILabel nextLvLabel;//下一个区域等级显示
    private UIButton pauseBtn;//暂停按钮
    private BattleManager battleManager;

    void Awake()
    {
        moveTween = GetComponent<TweenPosition>();
        scoreContro = transform.Find("Label-Score").GetComponent<ScoreContro>();
        expContro = transform.Find("Progress-Exp").GetComponent<SliderExpContro>();
        currentLvLabel = expContro.transform.Find("Label-CurrentLv").GetComponent<UILabel>();
        nextLvLabel = expContro.transform.Find("Label-NextLv").GetComponent<UILabel>();
        pauseBtn = transform.Find("Button-Pause").GetComponent<UIButton>();
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();
        pauseBtn.onClick.Add(new EventDelegate(PauseClick));
    }

    void Start()
    {
        HidenUpperUI();
    }

    public void UpdateScore(int score)
    {
        scoreContro.UpdateScore(score);
    }

    public void UpdateExpSlider(float value)
    {
        expContro.UpdateSlider(value);
    }

    public void SetLvIndex(int currentLv)
    {
        currentLvLabel.text = currentLv.ToString();
        // The next level label is always the current level plus one; for example, 5 shows 5 and 6.
        nextLvLabel.text = (currentLv + 1).ToString();
    }

    public void HidenUpperUI()
    {
        moveTween.PlayReverse();
    }

    public void ShowPanel()
    {
        moveTween.enabled = true;
        moveTween.PlayForward();
    }

    public void PauseClick()
    {
        // A timeScale of 0 stops Time.deltaTime-driven updates, such as FillContro's countdown,
        // until something restores the scale.
        Time.timeScale = 0;
        battleManager.GameState = EGameState.GamePause;
        pausePanelContro.ShowPanel();
    }
}
