using UnityEngine;

/// <summary>
/// Sample script showing how to equip random items on clicks. This script should be attached to a button that you click on.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
        //获得属性
		var atts = InvDatabase.list[0].items;
		if (atts.Count == 0) return;

		int count = 12;
        //随机属性条数
		int i = Random.Range(0, atts.Count);
		InvBaseItem baseItem = atts[i];
		// The list index i is used as the item id.
		InvGameItem item = new InvGameItem(i, baseItem);//id  和 附加属性
		// Uses the same 0 to 11 quality range as EquipItems.
		item.quality = (InvGameItem.Quality)Random.Range(0, count);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
