// Stand-in for NGUI's inventory example InvGameItem: one item made from a database entry, with its
// own quality and level.
using System;

[Serializable]
public class InvGameItem
{
    /// <summary>Item quality, worst first; scripts draw one of the first 12 at random.</summary>
    public enum Quality
    {
        Junk,
        Poor,
        Worn,
        Common,
        Sturdy,
        Fine,
        Superior,
        Rare,
        Exceptional,
        Epic,
        Legendary,
        Mythic,
    }

    /// <summary>ID the item was made from.</summary>
    public readonly int id;

    /// <summary>Database entry the item was made from.</summary>
    public readonly InvBaseItem baseItem;

    public Quality quality = Quality.Common;

    public int itemLevel = 1;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }

    /// <summary>The entry's name, or null when the item has no entry.</summary>
    public string name
    {
        get { return baseItem != null ? baseItem.name : null; }
    }
}
