// Stand-in for NGUI's inventory example InvBaseItem: the database entry an item is made from.
using System;

[Serializable]
public class InvBaseItem
{
    /// <summary>Equipment slot an item fits into; None fits nowhere.</summary>
    public enum Slot
    {
        None,
        Weapon,
        Shield,
        Body,
        Shoulders,
        Bracers,
        Boots,
        Trinket,
    }

    public int id;

    public string name;

    public Slot slot = Slot.None;

    /// <summary>Lowest level an item made from this entry may have.</summary>
    public int minItemLevel = 1;

    /// <summary>Highest level an item made from this entry may have.</summary>
    public int maxItemLevel = 50;

    /// <summary>Sprite name of the icon shown in slots.</summary>
    public string iconName;
}
