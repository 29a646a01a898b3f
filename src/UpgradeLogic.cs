/*
 * Handles upgrade-panel clicks for UpgradeCtr. Each click calls the matching GamePoorManager
 * upgrade only if its cost can be paid, and otherwise does nothing. The constructor reads the four
 * buttons' orders from the controller into the model, so the controller's buttons must exist
 * before the logic is built.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UpgradeLogic
{

    private UpgradeModel upgradeModel;
    private UpgradeCtr upgradeCtr;

    public UpgradeLogic(UpgradeModel upgradeModelToSet,UpgradeCtr upgradeCtrToSet) {
        upgradeModel = upgradeModelToSet;
        upgradeCtr = upgradeCtrToSet;
        upgradeModel.SetInitBtnOrder(GetInitBtnOrders());
    }

    public int[] GetInitBtnOrders() {
        // Slots are fixed as 0 speed, 1 damage, 2 online coins and 3 offline coins.
        // UpgradeModel.SetInitBtnOrder reads them in this order.
        int[] array=new int[4];
        array[0] = upgradeCtr.GetOrder("Button_SpeedUp_N");
        array[1] = upgradeCtr.GetOrder("Button_DamageUp_N");
        array[2] = upgradeCtr.GetOrder("Button_OnLineDegreenUp_N");
        array[3] = upgradeCtr.GetOrder("Button_OffLineDegreenUp_N");

        return array;
    }

    public void OnSpeedUpClick() {
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.SpeedUpCoser)) {
            GamePoorManager._instance.SpeedUp(true);
        }
    }

    public void OnDamageUpClick() {
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.DamageUpCoser)) {
            GamePoorManager._instance.DamageUp(true);
        }
    }

    public void OnOnLineDegreenUpClick()
    {
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.OnLineUpCoser))
        {
            GamePoorManager._instance.OnLineCoinGainUp(true);
        }
    }

    public void OnOffLineDegreenUpClick()
    {
        if (GamePoorManager._instance.CouldPay(GamePoorManager._instance.OffLineUpCoser))
        {
            GamePoorManager._instance.OffLineCoinGainUp(true);
        }
    }

    public void UpdateUpgradePanel() {

    }

    public void OnDrag(BaseEventData eventData) {
        // The cast assumes a pointer event. The controller's position is set to the pointer's
        // screen position.
        PointerEventData ptdata = (PointerEventData)eventData;
        upgradeCtr.transform.position = ptdata.position;
    }

   

}
