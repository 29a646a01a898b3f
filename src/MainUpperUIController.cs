/*
 * Controls the main menu's top bar: it finds its buttons by child name, wires their clicks, and
 * keeps the vibration and sound button art matched to the flags stored on GamePoorManager. It also
 * shows the best score crown, opens the car and theme panels, and slides in and out through its
 * TweenPosition.
 */
using UnityEngine;

public class MainUpperUIController : MonoBehaviour
{
    private TweenPosition moveTween;

    private UIButton vebratingBtn;
    private UIButton soundBtn;
    private UIButton settingBtn;
    private UIButton carBtn;
    private UIButton backThemsBtn;
    private UIButton languageBtn;
    private UIButton reSetBuyBtn;


    private UISprite backSprite;
    private UISprite crownSprite;
    private UILabel bestScoreLabel;

    public CarPoolPanelContro carPoolPanel;
    public BackThemsPoolContro backThemsPoolContro;
    private bool isShowSettingItems = false;

    void Awake()
    {
        // Each Find path must match a child name exactly; a missing child gives null and the
        // GetComponent call on it throws.
        settingBtn = transform.Find("Button-Setting").GetComponent<UIButton>();
        carBtn = transform.Find("Button-Car").GetComponent<UIButton>();
        backThemsBtn = transform.Find("Button-BackThems").GetComponent<UIButton>();
        vebratingBtn = transform.Find("Button-NoVabreting").GetComponent<UIButton>();
        soundBtn = transform.Find("Button-SoundOff").GetComponent<UIButton>();
        languageBtn = transform.Find("Button-Language").GetComponent<UIButton>();
        reSetBuyBtn = transform.Find("Button-ResetBuy").GetComponent<UIButton>();

        crownSprite = transform.Find("Sprite-Crown").GetComponent<UISprite>();
        bestScoreLabel = crownSprite.GetComponentInChildren<UILabel>();

        backSprite = transform.Find("Sprite-Back").GetComponent<UISprite>();

        moveTween = GetComponent<TweenPosition>();

        settingBtn.onClick.Add(new EventDelegate(OnSettingBtnClick));
        vebratingBtn.onClick.Add(new EventDelegate(OnVebratingBtnClick));
        soundBtn.onClick.Add(new EventDelegate(OnSoundOnBtnClick));
        carBtn.onClick.Add(new EventDelegate(OnCarPoolClick));
        backThemsBtn.onClick.Add(new EventDelegate(OnThemsPoolClick));

        // All setting items start hidden because isShowSettingItems begins false.
        vebratingBtn.gameObject.SetActive(isShowSettingItems);
        soundBtn.gameObject.SetActive(isShowSettingItems);
        languageBtn.gameObject.SetActive(isShowSettingItems);
        reSetBuyBtn.gameObject.SetActive(isShowSettingItems);
        backSprite.gameObject.SetActive(isShowSettingItems);
    }

    void Start()
    {
        // Sprites are set from stored flags in Start, not Awake, with the same mapping the click
        // handlers use.
        InitBtnsSprite();
        FlushCrown();
    }

    public void FlushCrown()
    {
        // A best score of zero or below hides both the crown and its label; otherwise the label
        // shows the score.
        if (GamePoorManager._instance.BestScore <= (int)GamePoorManager.PARAMS_ZERO)
        {
            crownSprite.gameObject.SetActive(false);
            bestScoreLabel.gameObject.SetActive(false);
        }
        else
        {
            crownSprite.gameObject.SetActive(true);
            bestScoreLabel.gameObject.SetActive(true);
            bestScoreLabel.text = GamePoorManager._instance.BestScore.ToString();
        }
    }

    private void OnSettingBtnClick()
    {
        // Toggling affects only the vibration button and the backing sprite; the sound, language
        // and reset buttons stay as Awake left them.
        isShowSettingItems = !isShowSettingItems;
        vebratingBtn.gameObject.SetActive(isShowSettingItems);
        backSprite.gameObject.SetActive(isShowSettingItems);
    }

    private void OnVebratingBtnClick()
    {
        int useViberate = GamePoorManager._instance.UseVebrating;
        // UseVebrating zero means off: turning it on stores PARAMS_ONE, shows MAIN_ui_wave and
        // calls CallVibrating with USE_VIBRATE at once.
        if (useViberate == (int)GamePoorManager.PARAMS_ZERO)
        {
            GamePoorManager._instance.UseVebrating = (int)GamePoorManager.PARAMS_ONE;
            vebratingBtn.normalSprite = "MAIN_ui_wave";
            AndroidCallHelper._instance.CallVibrating(GamePoorManager.USE_VIBRATE);
        }
        else
        {
            GamePoorManager._instance.UseVebrating = (int)GamePoorManager.PARAMS_ZERO;
            vebratingBtn.normalSprite = "MAIN_ui_wave_b";
        }
    }

    private void InitBtnsSprite()
    {
        int useViberate = GamePoorManager._instance.UseVebrating;
        if (useViberate == (int)GamePoorManager.PARAMS_ZERO)
        {
            vebratingBtn.normalSprite = "MAIN_ui_wave_b";
        }
        else
        {
            vebratingBtn.normalSprite = "MAIN_ui_wave";
        }

        int soundOn = GamePoorManager._instance.SoundOn;
        // Sound art maps the opposite way to vibration: SoundOn zero shows MAIN_ui_voice and any
        // other value the _b sprite.
        if (soundOn == (int)GamePoorManager.PARAMS_ZERO)
        {
            soundBtn.normalSprite = "MAIN_ui_voice";
        }
        else
        {
            soundBtn.normalSprite = "MAIN_ui_voice_b";
        }
    }

    private void OnSoundOnBtnClick()
    {
        int soundOn = GamePoorManager._instance.SoundOn;
        // Toggles SoundOn between zero and PARAMS_ONE and swaps the sprite to match
        // InitBtnsSprite's mapping.
        if (soundOn == (int)GamePoorManager.PARAMS_ZERO)
        {
            GamePoorManager._instance.SoundOn = (int)GamePoorManager.PARAMS_ONE;
            soundBtn.normalSprite = "MAIN_ui_voice_b";
        }
        else
        {
            GamePoorManager._instance.SoundOn = (int)GamePoorManager.PARAMS_ZERO;
            soundBtn.normalSprite = "MAIN_ui_voice";
        }
    }

    private void OnCarPoolClick()
    {
        carPoolPanel.ShowPanel();
    }

    private void OnBackPoolClick()
    {
        carPoolPanel.ShowPanel();
    }

    private void OnThemsPoolClick()
    {
        backThemsPoolContro.ShowPanel();
    }

    public void MoveDown()
    {
        // The crown is refreshed before sliding so it shows the latest best score.
        FlushCrown();
        // MoveDown plays the tween in reverse and MoveUp plays it forward; they are the only
        // places here that play moveTween.
        moveTween.PlayReverse();
    }

    public void MoveUp()
    {
        moveTween.PlayForward();
    }
}
