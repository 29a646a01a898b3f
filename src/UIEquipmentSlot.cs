using UnityEngine;

/// <summary>
/// Equipment slot lets you link it to an equipment which will then fill itself out based on the equipped item's icon.
/// To make use of it, simply create a widget of desired size, attach UITexture to it, then attach this script to it as well.
/// Lastly, drag this widget's game object into the 'target' field on the Chest.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Equipment that will determine what to display.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Slot that will be observed.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// Get the inventory item represented by this slot.
	/// </summary>

	override protected InvGameItem observedItem
	{
		// The slot is empty when no equipment is linked. In that case it shows nothing, and a swap
		// hands back the dropped item unchanged.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Perform the inventory operation of swapping the two items.
	/// </summary>

	override protected InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
