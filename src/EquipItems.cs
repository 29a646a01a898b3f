using UnityEngine;

/// <summary>
/// Simple script showcasing how inventory items can be instantiated at will.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of database items (ID-based) that get instantiated and equipped.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Equip all specified items.
	/// </summary>

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equip = GetComponent<InvEquipment>();
			if (equip == null) equip = gameObject.AddComponent<InvEquipment>();

			// Random.Range with ints excludes 12, so quality falls between 0 and 11, and
			// InvGameItem.Quality needs at least 12 members.
			int count = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bs = InvDatabase.FindByID(id);

				if (bs != null)
				{
                    //随机获得装备等级
					InvGameItem item = new InvGameItem(id, bs);
					item.quality = (InvGameItem.Quality)Random.Range(0, count);
					item.itemLevel = NGUITools.RandomRange(bs.minItemLevel, bs.maxItemLevel);
					equip.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// Removes only this component, whether or not anything was equipped, so the gear is handed
		// out once.
		Destroy(this);
	}
}
