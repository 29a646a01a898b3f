/*
 * Wires the upgrade UI built on UIBase. Start creates the model and the logic, hooks the four
 * upgrade buttons to the logic's handlers, and makes a drag that begins on the background move the
 * panel.
 */
using UnityEngine;

public class UpgradeCtr : UIBase {

    private UpgradeLogic upgradeLogic;
    private UpgradeModel upgradeModel;
   
    private void Start()
    {
        upgradeModel = new UpgradeModel();
        upgradeLogic = new UpgradeLogic(upgradeModel,this);
        AddButtonListener("Button_SpeedUp_N", upgradeLogic.OnSpeedUpClick);
        AddButtonListener("Button_DamageUp_N", upgradeLogic.OnDamageUpClick);
        AddButtonListener("Button_OnLineDegreenUp_N", upgradeLogic.OnOnLineDegreenUpClick);
        AddButtonListener("Button_OffLineDegreenUp_N", upgradeLogic.OnOffLineDegreenUpClick);
        //set drag wind
        AddBeginDrag("Image_BG_N", upgradeLogic.OnDrag);
    }
}
