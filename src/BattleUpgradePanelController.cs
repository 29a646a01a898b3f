/*
 * Drives the bottom upgrade panel, where four tab buttons (attack speed, damage, online coin gain,
 * offline coin gain) each open one of four child containers. Awake caches the buttons and
 * containers, and it records each button's original texture depth and material. A tab click
 * restores all depths and lifts the chosen tab to depth 30. It then hides every container, shows
 * and refreshes the chosen one, recolors the background, divider line, coin logo and best score
 * label, and may record the tab in GamePoorManager.CurrentPanelType so that Start can reopen it.
 * OnGuidCheck enables tabs step by step from the player's stats, and
 * OnUpgradeHightLightStateUpdate swaps in the highlight material on affordable tabs; the damage
 * container calls both through SendMessageUpwards. MoveOut and MoveIn slide the panel with its
 * TweenPosition.
 */
using UnityEngine;

/// <summary>
/// 屏幕下方升级界面
/// </summary>
public class BattleUpgradePanelController : MonoBehaviour
{
    /// <summary>
    /// Swapped onto a tab button's UITexture while that upgrade is affordable; beginMaterals keeps
    /// the originals to swap back.
    /// </summary>
    public Material highLighMaterial;//升级按钮需要高亮的时候用的材质
    public UISprite logoSprite;//CoinLogo
    public UILabel bestSocreText;//历史最高分
    private TweenPosition moveTween;
    UIButton speedUpBtn;//攻速按钮
    UIButton damageUpBtn;//攻击按钮
    UIButton onLineCoinGainDegreenBtn;//在线赚钱按钮
    UIButton offLineCoinGainDegreenBtn;//离线赚钱按钮
    /// <summary>
    /// Parallel color tables indexed by tab: 0 speed, 1 damage, 2 online coin, 3 offline coin. The
    /// COLOR_ arrays tint the background, logo and best score label, and the COLOR_L_ arrays tint
    /// the divider line; each channel is divided by 255 to fit Color's 0..1 range.
    /// </summary>
    private float[] COLOR_R = { 95f / 255f, 255f / 255f, 255f / 255f, 141f / 255f };
    private float[] COLOR_G = { 0xC3 / 255f, 102f / 255f, 0xBd / 255f, 255f / 255f };
    private float[] COLOR_B = { 255f / 255f, 95f / 255f, 95f / 255f, 95f / 255f };
    private float[] COLOR_L_R = { 21f / 255f, 21f / 255f, 82f / 255f, 39f / 255f };
    private float[] COLOR_L_G = { 59f / 255f, 24f / 255f, 57f / 255f, 82f / 255f };
    private float[] COLOR_L_B = { 82f / 255f, 21f / 255f, 21f / 255f, 21f / 255f };
    private SpeedUpContro speedUpContro;//攻速升级界面
    private DamageUpController damageUpController;//攻击升级界面
    private OnLineCoinUpContro onLineCoinUpContro;//在线收益升级界面
    private OffLineCoinUpContro offLineCoinUpContro;//离线收益升级界面
    UISprite spriteLine;
    UISprite spriteBg;

    /// <summary>
    /// Depths read in Awake, in the same tab index order; SetNomalorder writes them back before
    /// SetTargetOrder raises the clicked tab to targetorder, so the clicked tab draws on top as
    /// long as the saved depths are below 30.
    /// </summary>
    private int[] order = new int[4];
    private int targetorder = 30;
    /// <summary>
    /// Filled in Awake before OnGuidCheck can assign the highlight material, so these are the
    /// materials the buttons start with in the scene.
    /// </summary>
    private Material[] beginMaterals = new Material[4];
    BattleManager battleManager;

    void Awake()
    {
        // Every lookup below is by tag or child path; a renamed child or a missing component
        // throws a NullReferenceException here, because Find returns null.
        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER).GetComponent<BattleManager>();
        speedUpContro = transform.Find("Sprite-BottomBg/Container-SpeedUp").GetComponent<SpeedUpContro>();
        damageUpController = transform.Find("Sprite-BottomBg/Container-DamageUp").GetComponent<DamageUpController>();
        onLineCoinUpContro = transform.Find("Sprite-BottomBg/Container-OnLineCoinUp").GetComponent<OnLineCoinUpContro>();
        offLineCoinUpContro = transform.Find("Sprite-BottomBg/Container-OffLineCoinUp").GetComponent<OffLineCoinUpContro>();
        speedUpBtn = transform.Find("Button-Speed").GetComponent<UIButton>();
        speedUpBtn.onClick.Add(new EventDelegate(SpeedUpClick));
        damageUpBtn = transform.Find("Button-Fire").GetComponent<UIButton>();
        damageUpBtn.onClick.Add(new EventDelegate(DamageUpClick));
        onLineCoinGainDegreenBtn = transform.Find("Button-OnlineMoney").GetComponent<UIButton>();
        onLineCoinGainDegreenBtn.onClick.Add(new EventDelegate(OnLineCoinGainClick));
        offLineCoinGainDegreenBtn = transform.Find("Button-OfflineMoney").GetComponent<UIButton>();
        offLineCoinGainDegreenBtn.onClick.Add(new EventDelegate(OffLineCoinGainClick));

        spriteLine = transform.Find("Sprite-BottomBg/Sprite-Line").GetComponent<UISprite>();
        spriteBg = transform.Find("Sprite-BottomBg").GetComponent<UISprite>();

        // The depth and material snapshots must be taken here in Awake, before Start runs
        // OnGuidCheck, which may already replace a button's material with the highlight.
        order[0] = speedUpBtn.GetComponent<UITexture>().depth;
        order[1] = damageUpBtn.GetComponent<UITexture>().depth;
        order[2] = onLineCoinGainDegreenBtn.GetComponent<UITexture>().depth;
        order[3] = offLineCoinGainDegreenBtn.GetComponent<UITexture>().depth;

        beginMaterals[0] = speedUpBtn.GetComponent<UITexture>().material;
        beginMaterals[1] = damageUpBtn.GetComponent<UITexture>().material;
        beginMaterals[2] = onLineCoinGainDegreenBtn.GetComponent<UITexture>().material;
        beginMaterals[3] = offLineCoinGainDegreenBtn.GetComponent<UITexture>().material;
    }

    void Start()
    {
        // Saving the current position as the tween's start makes PlayReverse (MoveIn) return to
        // it, while PlayForward (MoveOut) goes to the tween's configured end.
        moveTween = GetComponent<TweenPosition>();
        moveTween.from = transform.localPosition;
        // The containers and the tab gating are refreshed first; the switch then reopens the tab
        // recorded in CurrentPanelType. For any other value no tab is selected, and the containers
        // keep their scene active state.
        UpdateChildPanel();
        OnGuidCheck();
        switch (GamePoorManager._instance.CurrentPanelType)
        {
            case ECurrentShpwPanel_Type.SpeedPanel:
                Debug.Log("显示SpeedPanel");
                SpeedUpClick();
                break;
            case ECurrentShpwPanel_Type.DamagePanel:
                Debug.Log("显示DamagePanel");
                DamageUpClick();
                break;
            case ECurrentShpwPanel_Type.OnLine:
                Debug.Log("显示OnLinePanel");
                OnLineCoinGainClick();
                break;
            case ECurrentShpwPanel_Type.OffLine:
                Debug.Log("显示OffLinePanel");
                OffLineCoinGainClick();
                break;
        }
    }

    /// <summary>
    /// 引导状态判定
    /// </summary>
    void OnGuidCheck()
    {
        // Unlock chain: the damage tab needs BulletNumberPerSecond above 3, the online tab needs
        // BulletDamage above 1, and the offline tab needs OnLineCoinGainDegreen above 1. For
        // example, 3 bullets per second keeps damage disabled and 4 enables it. Setting enabled to
        // false also matters to the highlight pass, which reads it.
        if (GamePoorManager._instance.BulletNumberPerSecond <= 3)
        {
            damageUpBtn.enabled = false;
            damageUpBtn.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            damageUpBtn.enabled = true;
            damageUpBtn.SetState(UIButtonColor.State.Normal, true);
        }
        if (GamePoorManager._instance.BulletDamage <= 1f)
        {
            onLineCoinGainDegreenBtn.enabled = false;
            onLineCoinGainDegreenBtn.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            onLineCoinGainDegreenBtn.enabled = true;
            onLineCoinGainDegreenBtn.SetState(UIButtonColor.State.Normal, true);
        }
        if (GamePoorManager._instance.OnLineCoinGainDegreen <= 1f)
        {
            offLineCoinGainDegreenBtn.enabled = false;
            offLineCoinGainDegreenBtn.SetState(UIButtonColor.State.Disabled, true);
        }
        else
        {
            offLineCoinGainDegreenBtn.enabled = true;
            offLineCoinGainDegreenBtn.SetState(UIButtonColor.State.Normal, true);
        }
        OnUpgradeHightLightStateUpdate();
    }

    /// <summary>
    /// The speed tab is highlighted whenever its cost is affordable. The other three are
    /// highlighted only while their button is enabled; a disabled but affordable button keeps
    /// whatever material it already has. An unaffordable tab always gets its original material
    /// back.
    /// </summary>
    void OnUpgradeHightLightStateUpdate()
    {
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.SpeedUpCoser))
        {
            speedUpBtn.GetComponent<UITexture>().material = highLighMaterial;
        }
        else
        {
            speedUpBtn.GetComponent<UITexture>().material = beginMaterals[0];
        }
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.DamageUpCoser))
        {
            if (damageUpBtn.enabled)
            {
                damageUpBtn.GetComponent<UITexture>().material = highLighMaterial;
            }
        }
        else
        {
            damageUpBtn.GetComponent<UITexture>().material = beginMaterals[1];
        }
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.OnLineUpCoser))
        {
            if (onLineCoinGainDegreenBtn.enabled)
            {
                onLineCoinGainDegreenBtn.GetComponent<UITexture>().material = highLighMaterial;
            }
        }
        else
        {
            onLineCoinGainDegreenBtn.GetComponent<UITexture>().material = beginMaterals[2];
        }
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.OffLineUpCoser))
        {
            if (offLineCoinGainDegreenBtn.enabled)
            {
                offLineCoinGainDegreenBtn.GetComponent<UITexture>().material = highLighMaterial;
            }
        }
        else
        {
            offLineCoinGainDegreenBtn.GetComponent<UITexture>().material = beginMaterals[3];
        }
    }

    /// <summary>
    /// 攻速按钮点击
    /// </summary>
    void SpeedUpClick()
    {
        //调整深度
        SetNomalorder();
        // Every tab handler follows the same order: restore all depths, raise this tab, hide all
        // containers, then activate and refresh this tab's container and apply the colors at this
        // tab's index.
        SetTargetOrder(speedUpBtn.gameObject);
        InVisibleContianer();
        speedUpContro.UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        speedUpContro.gameObject.SetActive(true);
        speedUpContro.UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        SetImageColor(COLOR_R[0], COLOR_G[0], COLOR_B[0]);
        SetLineColor(COLOR_L_R[0], COLOR_L_G[0], COLOR_L_B[0]);
        SetLogoColor(COLOR_R[0], COLOR_G[0], COLOR_B[0]);
        SetBestSocreColor(COLOR_R[0], COLOR_G[0], COLOR_B[0]);
        // The tab is recorded only while CanShowAdUpgradebtn returns false; otherwise
        // CurrentPanelType keeps its earlier value.
        if (!GamePoorManager._instance.CanShowAdUpgradebtn())
        {
            GamePoorManager._instance.CurrentPanelType = ECurrentShpwPanel_Type.SpeedPanel;
        }
    }
    /// <summary>
    /// 伤害按钮点击
    /// </summary>
    void DamageUpClick()
    {
        // Same sequence as SpeedUpClick, using color index 1 and the damage container.
        SetNomalorder();
        SetTargetOrder(damageUpBtn.gameObject);
        InVisibleContianer();

        damageUpController.gameObject.SetActive(true);
        damageUpController.UpdatePanel(GamePoorManager._instance.DamageUpCoser);
        SetImageColor(COLOR_R[1], COLOR_G[1], COLOR_B[1]);
        SetLineColor(COLOR_L_R[1], COLOR_L_G[1], COLOR_L_B[1]);
        SetLogoColor(COLOR_R[1], COLOR_G[1], COLOR_B[1]);
        SetBestSocreColor(COLOR_R[1], COLOR_G[1], COLOR_B[1]);
        // DamageUpController.UpdatePanel, called above, checks whether CurrentPanelType is
        // DamagePanel to decide on the ad button, so it sees the value stored before this click.
        if (!GamePoorManager._instance.CanShowAdUpgradebtn())
        {
            GamePoorManager._instance.CurrentPanelType = ECurrentShpwPanel_Type.DamagePanel;
        }
    }
    /// <summary>
    /// 引导专用方法
    /// </summary>
    public void OnDamageUpClick()
    {
        // Public entry that selects the damage tab exactly as the button click does.
        DamageUpClick();
    }
    /// <summary>
    ///在线金币加成按钮点击
    /// </summary>
    void OnLineCoinGainClick()
    {
        // Same sequence for the online coin tab, using color index 2.
        SetNomalorder();
        SetTargetOrder(onLineCoinGainDegreenBtn.gameObject);
        InVisibleContianer();

        onLineCoinUpContro.gameObject.SetActive(true);
        onLineCoinUpContro.UpdatePanel(GamePoorManager._instance.OnLineUpCoser);
        SetImageColor(COLOR_R[2], COLOR_G[2], COLOR_B[2]);
        SetLineColor(COLOR_L_R[2], COLOR_L_G[2], COLOR_L_B[2]);
        SetLogoColor(COLOR_R[2], COLOR_G[2], COLOR_B[2]);
        SetBestSocreColor(COLOR_R[2], COLOR_G[2], COLOR_B[2]);
        if (!GamePoorManager._instance.CanShowAdUpgradebtn())
        {
            GamePoorManager._instance.CurrentPanelType = ECurrentShpwPanel_Type.OnLine;
        }
    }
    /// <summary>
    /// 离线金币加成按钮点击
    /// </summary>
    void OffLineCoinGainClick()
    {
        // Same sequence for the offline coin tab, using color index 3.
        SetNomalorder();
        SetTargetOrder(offLineCoinGainDegreenBtn.gameObject);
        InVisibleContianer();

        offLineCoinUpContro.gameObject.SetActive(true);
        offLineCoinUpContro.UpdatePanel(GamePoorManager._instance.OffLineUpCoser);
        SetImageColor(COLOR_R[3], COLOR_G[3], COLOR_B[3]);
        SetLineColor(COLOR_L_R[3], COLOR_L_G[3], COLOR_L_B[3]);
        SetLogoColor(COLOR_R[3], COLOR_G[3], COLOR_B[3]);
        SetBestSocreColor(COLOR_R[3], COLOR_G[3], COLOR_B[3]);
        if (!GamePoorManager._instance.CanShowAdUpgradebtn())
        {
            GamePoorManager._instance.CurrentPanelType = ECurrentShpwPanel_Type.OffLine;
        }
    }

    /// <summary>
    /// Puts all four tabs back to their Awake depths. Without this, a previously selected tab would
    /// stay at depth 30 next to the newly selected one.
    /// </summary>
    void SetNomalorder()
    {
        speedUpBtn.GetComponent<UITexture>().depth = order[0];
        damageUpBtn.GetComponent<UITexture>().depth = order[1];
        onLineCoinGainDegreenBtn.GetComponent<UITexture>().depth = order[2];
        offLineCoinGainDegreenBtn.GetComponent<UITexture>().depth = order[3];
    }
    //设置面板颜色
    void SetImageColor(float c_r, float c_g, float c_b)
    {
        // The three-argument Color constructor sets alpha to 1, so the tints are fully opaque.
        spriteBg.color = new Color(c_r, c_g, c_b);
    }
    //设置分割线颜色
    void SetLineColor(float c_r, float c_g, float c_b)
    {
        spriteLine.color = new Color(c_r, c_g, c_b);
    }
    //设置界面logo
    void SetLogoColor(float c_r, float c_g, float c_b)
    {
        logoSprite.color = new Color(c_r, c_g, c_b);
    }
    //设置最高收益显示的颜色
    void SetBestSocreColor(float c_r, float c_g, float c_b)
    {
        bestSocreText.color = new Color(c_r, c_g, c_b);
    }

    /// <summary>
    /// The parameter hides the component's own gameObject property; the target must carry a
    /// UITexture.
    /// </summary>
    void SetTargetOrder(GameObject gameObject)
    {
        gameObject.GetComponent<UITexture>().depth = targetorder;
    }

    /// <summary>
    /// Deactivates all four containers so that only the one the click handler activates afterwards
    /// is visible.
    /// </summary>
    void InVisibleContianer()
    {
        speedUpContro.gameObject.SetActive(false);
        damageUpController.gameObject.SetActive(false);
        onLineCoinUpContro.gameObject.SetActive(false);
        offLineCoinUpContro.gameObject.SetActive(false);
    }

    //下滑屏幕并收缩
    public void MoveOut()
    {
        // NGUI tweens advance only while enabled, so the tween is enabled before it plays toward
        // its end position.
        moveTween.enabled = true;
        moveTween.PlayForward();
    }
    //升起
    public void MoveIn()
    {
        // Plays back to the start position saved in Start. It then refreshes the containers and
        // highlights, because coins and stats may have changed while the panel was out.
        moveTween.enabled = true;
        moveTween.PlayReverse();
        UpdateChildPanel();
        OnUpgradeHightLightStateUpdate();
    }

    void UpdateChildPanel()
    {
        // Each container receives its own current upgrade cost from GamePoorManager.
        speedUpContro.UpdatePanel(GamePoorManager._instance.SpeedUpCoser);
        damageUpController.UpdatePanel(GamePoorManager._instance.DamageUpCoser);
        onLineCoinUpContro.UpdatePanel(GamePoorManager._instance.OnLineUpCoser);
        offLineCoinUpContro.UpdatePanel(GamePoorManager._instance.OffLineUpCoser);
    }
}
