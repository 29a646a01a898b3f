/*
 * Slide-in panel announcing a newly unlocked background theme. ShowPanel saves the unlock, shows
 * the theme's preview sprite and plays the tween forward. Clicking applies the theme through
 * BattleSkinManager and stores it as the current theme. It then slides the panel out, which also
 * sets the battle state to GameGuideEnd.
 */
using UnityEngine;

public class UnLockBackThemPanel : MonoBehaviour {

    public BattleSkinManager battleSkinManager;
    private TweenPosition moveTween;
    private UIButton quitBtn;
    private UISprite backThemSprite;
    private int backIndex;
    private Animator shakeAnim;
    private ParticleController particleController;
    private BattleManager battleManager;

	// Use this for initialization
    private void Awake()
    {
        moveTween=GetComponent<TweenPosition>();
        quitBtn = GetComponent<UIButton>();
        backThemSprite = transform.Find("Panel-Them/Sprite-Them").GetComponent<UISprite>();
        shakeAnim = transform.Find("Panel-Them").GetComponent<Animator>();
        quitBtn.onClick.Add(new EventDelegate(QuitClick));
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();
        particleController = transform.GetComponentInChildren<ParticleController>();
    }

    public void ShowPanel(int index) {
        shakeAnim.SetBool("Shake",true);
        backIndex = index;
        // backIndex keeps the zero-based index, while the sprite name uses index + 1. So index 0
        // shows "st_bg_01", and index 9 gives "st_bg_010".
        index++;
        MoveIn();
        backThemSprite.spriteName = "st_bg_0" + index;
        if (particleController) {
            particleController.ShowEffect();
        }
        GamePoorManager._instance.SaveThemsUnLock(backIndex);
    }

    public void HidenPanel() {
        if (particleController) {
            particleController.HidenEffect();
        }
        MoveOut();
    }

    private void MoveIn() {
        moveTween.enabled = true;
        moveTween.PlayForward();
    }

    private void MoveOut() {
        battleManager.GameState = EGameState.GameGuideEnd;
        moveTween.PlayReverse();
    }

    private void QuitClick() {
        battleSkinManager.ChangeBackSkin(backIndex);
        GamePoorManager._instance.BackThemsIndex = backIndex;
        HidenPanel();
    }
}
