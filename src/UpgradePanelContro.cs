/*
 * Bottom upgrade panel with four tab buttons, each opening one container: speed, damage, online
 * coins or offline coins. A tab click restores every tab's starting sprite depth, raises the
 * clicked tab to depth 20, hides all containers, shows the chosen one and tints the background and
 * divider line. Only the speed container is shown at start. SmoothingDown and SmoothingUp play the
 * panel's position tween forward and back.
 */
using UnityEngine;

public class UpgradePanelContro : MonoBehaviour {
    
    private TweenPosition smoothingDownTween;
    private UIButton speedUpBtn;
    private UIButton damageUpBtn;
    private UIButton onLineCoinGainDegreenBtn;
    private UIButton offLineCoinGainDegreenBtn;

    private SpeedUpContro speedUpContro;
    private DamageUpController damageUpController;
    private OnLineCoinUpContro onLineCoinUpContro;
    private OffLineCoinUpContro offLineCoinUpContro;

    private UISprite spriteLine;
    private UISprite spriteBg;

    /// <summary>
    /// Parallel arrays indexed by tab: 0 speed, 1 damage, 2 online, 3 offline. Entry i of the R, G
    /// and B arrays together gives tab i's background colour, and the COLOR_L arrays give its line
    /// colour.
    /// </summary>
    private float[] COLOR_R=new float[4]{0.37254903f,1f,1f, 0.5529412f};
    private float[] COLOR_G= new float[4] { 0.7647059f, 0.4f, 0.7411765f, 1f };
    private float[] COLOR_B = new float[4] { 1f, 0.37254903f, 0.37254903f, 0.37254903f };

    private float[] COLOR_L_R=new float[4]{0.08235294f,0.08235294f,0.32156864f, 0.15294118f };
    private float[] COLOR_L_G=new float[4]{0.23137255f,0.09411765f,0.22352941f, 0.32156864f };
    private float[] COLOR_L_B=new float[4] { 0.32156864f, 0.08235294f, 0.08235294f, 0.08235294f };

    /// <summary>
    /// Starting depths are captured in Awake, before any tab is raised, so SetNomalorder can undo
    /// an earlier raise.
    /// </summary>
    private int[] order = new int[4];
    /// <summary>
    /// Depth given to the selected tab. It has to stay above the other tabs' starting depths to
    /// draw that tab in front.
    /// </summary>
    private int targetorder=20;

    private void Awake()
    {
        speedUpContro = transform.Find("Sprite-BottomBg/Container-SpeedUp").GetComponent<SpeedUpContro>();
        damageUpController = transform.Find("Sprite-BottomBg/Container-DamageUp").GetComponent<DamageUpController>();
        onLineCoinUpContro = transform.Find("Sprite-BottomBg/Container-OnLineCoinUp").GetComponent<OnLineCoinUpContro>();
        offLineCoinUpContro = transform.Find("Sprite-BottomBg/Container-OffLineCoinUp").GetComponent<OffLineCoinUpContro>();

        speedUpBtn = transform.Find("Button-Speed").GetComponent<UIButton>();
        speedUpBtn.onClick.Add(new EventDelegate(SpeedUpClick));
        damageUpBtn=transform.Find("Button-Fire").GetComponent<UIButton>();
        damageUpBtn.onClick.Add(new EventDelegate(DamageUpClick));
        onLineCoinGainDegreenBtn=transform.Find("Button-OnlineMoney").GetComponent<UIButton>();
        onLineCoinGainDegreenBtn.onClick.Add(new EventDelegate(OnLineCoinGainClick));
        offLineCoinGainDegreenBtn=transform.Find("Button-OfflineMoney").GetComponent<UIButton>();
        offLineCoinGainDegreenBtn.onClick.Add(new EventDelegate(OffLineCoinGainClick));

        spriteLine = transform.Find("Sprite-BottomBg/Sprite-Line").GetComponent<UISprite>();
        spriteBg=transform.Find("Sprite-BottomBg").GetComponent<UISprite>();

        order[0] = speedUpBtn.GetComponent<UISprite>().depth;
        order[1] = damageUpBtn.GetComponent<UISprite>().depth;
        order[2] = onLineCoinGainDegreenBtn.GetComponent<UISprite>().depth;
        order[3] = offLineCoinGainDegreenBtn.GetComponent<UISprite>().depth;

        smoothingDownTween = GetComponent<TweenPosition>();
        // Kept disabled until SmoothingDown, so the tween stays still until then.
        smoothingDownTween.enabled = false;
    }

    // Use this for initialization
    void Start () {
        // The speed tab is the default: it is refreshed, and the other three containers are
        // hidden.
        speedUpContro.UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        damageUpController.gameObject.SetActive(false);
        onLineCoinUpContro.gameObject.SetActive(false);
        offLineCoinUpContro.gameObject.SetActive(false);
    }

    public void SmoothingDown() {
        smoothingDownTween.enabled = true;
        smoothingDownTween.PlayForward();
    }

    public void SmoothingUp() {
        smoothingDownTween.PlayReverse();
    }

    private void SpeedUpClick() {
        // Speed and damage refresh their containers on each click. The two coin tabs call no
        // refresh here.
        SetNomalorder();
        SetTargetOrder(speedUpBtn.gameObject);
        InVisibleContianer();
        speedUpContro.UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        speedUpContro.gameObject.SetActive(true);
        SetImageColor(COLOR_R[0], COLOR_G[0], COLOR_B[0]);
        SetLineColor(COLOR_L_R[0], COLOR_L_G[0], COLOR_L_B[0]);
    }

    private void DamageUpClick() {
        SetNomalorder();
        damageUpController.UpdatePanel(GamePoorManager._instance.DamageUpCoser);
        SetTargetOrder(damageUpBtn.gameObject);
        InVisibleContianer();
        damageUpController.gameObject.SetActive(true);
        SetImageColor(COLOR_R[1], COLOR_G[1], COLOR_B[1]);
        SetLineColor(COLOR_L_R[1], COLOR_L_G[1], COLOR_L_B[1]);
    }

    /// <summary>
    /// Public entry to the damage tab for callers outside this panel.
    /// </summary>
    public void OnDamageUpClick() {
        DamageUpClick();
    }

    private void OnLineCoinGainClick() {
        SetNomalorder();
        SetTargetOrder(onLineCoinGainDegreenBtn.gameObject);
        InVisibleContianer();
        onLineCoinUpContro.gameObject.SetActive(true);
        SetImageColor(COLOR_R[2], COLOR_G[2], COLOR_B[2]);
        SetLineColor(COLOR_L_R[2], COLOR_L_G[2], COLOR_L_B[2]);
    }

    private void OffLineCoinGainClick() {
        SetNomalorder();
        SetTargetOrder(offLineCoinGainDegreenBtn.gameObject);
        InVisibleContianer();
        offLineCoinUpContro.gameObject.SetActive(true);
        SetImageColor(COLOR_R[3], COLOR_G[3], COLOR_B[3]);
        SetLineColor(COLOR_L_R[3], COLOR_L_G[3], COLOR_L_B[3]);
    }

    /// <summary>
    /// Resets all four tabs to their Awake depths, so only the next raised tab draws in front.
    /// </summary>
    private void SetNomalorder() {
        speedUpBtn.GetComponent<UISprite>().depth = order[0];
        damageUpBtn.GetComponent<UISprite>().depth = order[1];
        onLineCoinGainDegreenBtn.GetComponent<UISprite>().depth = order[2];
        offLineCoinGainDegreenBtn.GetComponent<UISprite>().depth = order[3];
    }
    
    private void SetImageColor(float c_r,float c_g,float c_b) {
        // A Color built from three components has alpha 1.
        spriteBg.color = new Color(c_r, c_g, c_b);
    }

    private void SetLineColor(float c_r, float c_g, float c_b)
    {
        spriteLine.color = new Color(c_r, c_g, c_b);
    }

    private void SetTargetOrder(GameObject gameObject) {
        // The parameter hides the component's own gameObject property. It is the tab button passed
        // in.
        gameObject.GetComponent<UISprite>().depth = targetorder;
    }

    private void InVisibleContianer() {
        // Hides all four containers. Callers then show the selected one.
        speedUpContro.gameObject.SetActive(false);
        damageUpController.gameObject.SetActive(false);
        onLineCoinUpContro.gameObject.SetActive(false);
        offLineCoinUpContro.gameObject.SetActive(false);
    }
}
