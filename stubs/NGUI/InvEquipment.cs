// Stand-in for NGUI's inventory example InvEquipment: a component holding one item per equipment
// slot.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
    private readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    /// <summary>Puts the item into its base item's slot; returns the item that was there (or null),
    /// or the item itself when it fits no slot.</summary>
    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null || item.baseItem == null) return item;
        return Replace(item.baseItem.slot, item);
    }

    /// <summary>Puts the item (null empties the slot) into the slot and returns what was there. An
    /// item made for another slot is refused and handed back.</summary>
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (slot == InvBaseItem.Slot.None) return item;
        if (item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;

        InvGameItem previous = GetItem(slot);
        if (item != null) mItems[slot] = item;
        else mItems.Remove(slot);
        return previous;
    }

    /// <summary>The item in the slot, or null.</summary>
    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return mItems.TryGetValue(slot, out item) ? item : null;
    }
}
