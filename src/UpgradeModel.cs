/*
 * Holds the order values of the four upgrade buttons. They are set together through
 * SetInitBtnOrder and exposed as settable properties.
 */
using UnityEngine;

public class UpgradeModel {

    private int speedBtnOrder;
    private int damageBtnOrder;
    private int onLineBtnOrder;
    private int offLineBtnOrder;
   
    public UpgradeModel() {
        
    }

    /// <summary>
    /// orders needs at least four entries, in the slot order speed, damage, online, offline. Any
    /// extra entries are ignored.
    /// </summary>
    public void SetInitBtnOrder(int[] orders) {
        speedBtnOrder = orders[0];
        damageBtnOrder = orders[1];
        onLineBtnOrder = orders[2];
        offLineBtnOrder = orders[3];
    }

    public int SpeedBtnOrder
    {
        get { return speedBtnOrder; }
        set { speedBtnOrder = value; }
    }

    public int DamageBtnOrder
    {
        get { return damageBtnOrder; }
        set { damageBtnOrder = value; }
    }

    public int OnLineBtnOrder
    {
        get { return onLineBtnOrder; }
        set { onLineBtnOrder = value; }
    }

    public int OffLineBtnOrder
    {
        get { return offLineBtnOrder; }
        set { offLineBtnOrder = value; }
    }

}
