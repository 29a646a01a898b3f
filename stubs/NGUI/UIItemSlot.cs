// Stand-in for NGUI's inventory example UIItemSlot: shows the observed item on an icon sprite and a
// label each frame; a click picks the slot's item up, or puts the held one down, through Replace.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
    public UISprite icon;

    public UILabel label;

    /// <summary>The item picked up and not yet put down, shared by all slots.</summary>
    public static InvGameItem heldItem;

    /// <summary>The item this slot shows.</summary>
    protected abstract InvGameItem observedItem { get; }

    /// <summary>Puts the item into the slot and returns what it gives back.</summary>
    protected abstract InvGameItem Replace(InvGameItem item);

    private void Update()
    {
        InvGameItem item = observedItem;
        if (icon != null) icon.spriteName = (item != null && item.baseItem != null) ? item.baseItem.iconName : null;
        if (label != null) label.text = item != null ? item.name : "";
    }

    // Sent by the engine (SendMessage("OnClick")) when the slot is tapped.
    private void OnClick()
    {
        if (heldItem != null) heldItem = Replace(heldItem);
        else if (observedItem != null) heldItem = Replace(null);
    }
}
