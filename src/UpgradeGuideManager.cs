/*
 * Runs a two-page tutorial that points a hand at the fire button and then at the upgrade button.
 * ShowFirstUpgradeGuide and ShowSecondUpgreadeGuide set the page, arrange which button and hand
 * show, and hide the real speed-up or damage-up button. Start hides the guide, so ShowPanel must
 * be called separately to show it. On page two, pressing fire forwards to the upgrade panel and
 * moves the hand to the upgrade button. The upgrade click then ends the current page, shows the
 * real button again and sets the battle state to PlayInsti.
 */
using UnityEngine;

public class UpgradeGuideManager : MonoBehaviour {

    public SpeedUpContro speedUpContro;
    public BattleUpgradePanelController upgradePanelContro;
    public DamageUpController damageUpController;

    private BattleManager battleManager;

    #region 缓存属性
    private UIButton damageUpBtn;
    private UIButton upgradeBtn;
    private GameObject rightHand;
    private GameObject leftHand;
    #endregion

    /// <summary>
    /// Selects the branch that OnUpgradeClick takes; it holds the enum's default value until one of
    /// the Show...Guide methods sets it.
    /// </summary>
    private EGuidePanel_Page ePanel_Page;

    private void Awake() {
        damageUpBtn = transform.Find("Button-Fire").GetComponent<UIButton>();
        upgradeBtn = transform.Find("Sprite-BottomBg/Container-SpeedUp/Button-UpGrade").GetComponent<UIButton>();

        leftHand = transform.Find("Button-Fire/HandParent/Texture-HandLeft").gameObject;
        rightHand = transform.Find("Sprite-BottomBg/Container-SpeedUp/Button-UpGrade/HandParent/Texture-HandRight").gameObject;

        upgradeBtn.onClick.Add(new EventDelegate(OnUpgradeClick));
        damageUpBtn.onClick.Add(new EventDelegate(OnDamageClick));

        battleManager = GameObject.FindGameObjectWithTag(GamePoorManager.TAG_BATTLE_CONTROLLER)
            .GetComponent<BattleManager>();
    }

    private void Start() {
        HidenPanel();
    }


    public void ShowPanel() {
        gameObject.SetActive(true);
    }

    public void HidenPanel() {
        gameObject.SetActive(false);
    }

    private void OnUpgradeClick() {
        // A page matching neither case makes the click do nothing.
        switch (ePanel_Page) {
            case EGuidePanel_Page.Page_One:
                speedUpContro.OnGuideSpeedUpClick();
                HidenPanel();
                speedUpContro.ShowSpeedUpBtn();
                battleManager.GameState = EGameState.PlayInsti;
                break;
            case EGuidePanel_Page.Page_Two:
                damageUpController.OnGuideDamageUpClick();
                HidenPanel();
                damageUpController.ShowDamageUpBtn();
                battleManager.GameState = EGameState.PlayInsti;
                break;
        }
      
    }

    private void OnDamageClick() {
        // Moves the guide from the fire step to the upgrade step: the left hand and fire button
        // hide, and the right hand and upgrade button show.
        upgradePanelContro.OnDamageUpClick();
        HidenLeftHand();
        HidenFireBtn();
        ShowRightHand();
        ShowUpgradeBtn();
    }

    #region 缓存属性的操作

    private void ShowRightHand() {
        rightHand.SetActive(true);
    }

    private void ShowLeftHand() {
        leftHand.SetActive(true);
    }

    private void HidenRightHand() {
        rightHand.SetActive(false);
    }

    private void HidenLeftHand() {
        leftHand.SetActive(false);
    }

    private void ShowUpgradeBtn() {
        upgradeBtn.gameObject.SetActive(true);
    }

    private void HidenUpgradeBtn() {
        upgradeBtn.gameObject.SetActive(false);
    }

    private void ShowFireBtn() {
        damageUpBtn.gameObject.SetActive(true);
    }

    private void HidenFireBtn() {
        damageUpBtn.gameObject.SetActive(false);
    }
    #endregion

    #region 外部方法
    public void ShowFirstUpgradeGuide() {

        ePanel_Page = EGuidePanel_Page.Page_One;
        ShowUpgradeBtn();
        ShowRightHand();
        HidenFireBtn();
        HidenLeftHand();
        // Stays hidden until OnUpgradeClick calls ShowSpeedUpBtn on page one.
        speedUpContro.HidenSpeedUpBtn();
    }

    public void ShowSecondUpgreadeGuide() {

        ePanel_Page = EGuidePanel_Page.Page_Two;
        HidenUpgradeBtn();
        HidenRightHand();
        ShowFireBtn();
        ShowLeftHand();
        // ShowDamageUpBtn brings it back once the page-two upgrade click completes.
        damageUpController.HidenDamageUpBtn();
       
    }

    #endregion

}
