/*
 * Win screen. ShowPanel plays the fireworks, shows the score, slides the panel in and asks
 * AndroidCallHelper to preload a revival reward ad and a win interstitial. UpdatePanel fills in
 * the level labels, and HidenPanel slides the panel back out.
 */
using UnityEngine;

public class WinPanelController : MonoBehaviour {

    public ParticleController fireworkPaticle;
    private UILabel currentLvLabel;
    private UILabel nextLvLabel;
    private UILabel lvInfoLabel;
    private UILabel scoreLabel;
    private TweenPosition moveTween;

    private void Awake()
    {
        currentLvLabel = transform.Find("Win/Label-CurrentLv").GetComponent<UILabel>();
        nextLvLabel = transform.Find("Win/Label-NextLv").GetComponent<UILabel>();
        lvInfoLabel = transform.Find("Win/Label-LevelInfo").GetComponent<UILabel>();
        scoreLabel = transform.Find("Win/Label-Score").GetComponent<UILabel>();
        moveTween=GetComponent<TweenPosition>();
    }
    public void HidenPanel() {
        moveTween.PlayReverse();
    }
    public void ShowPanel(int score) {
        fireworkPaticle.ShowEffect();
        scoreLabel.text = score.ToString();
        moveTween.enabled = true;
        moveTween.PlayForward();
        AndroidCallHelper._instance.LogEvent("game_win", "Win");
        // These calls only load the ads. Nothing here shows them.
        AndroidCallHelper._instance.CallLoadRewardAd("REWARD_REVIVAL");
        AndroidCallHelper._instance.CallLoadInstatialAd("INSTITIAL_WIN");
    }
    public void UpdatePanel(int currentLevel) {
        currentLvLabel.text = "" + currentLevel;
        // For level 5, the labels read "5", "6" and "Level 5 Completed !".
        nextLvLabel.text = "" + (currentLevel + 1);
        lvInfoLabel.text = "Level " + currentLevel +" Completed !";
    }

}
