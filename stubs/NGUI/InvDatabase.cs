// Stand-in for NGUI's inventory example InvDatabase: a component holding item entries; the enabled
// databases are listed statically so items can be looked up by ID.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
    /// <summary>Databases present (enabled) in the scene, in the order they were enabled.</summary>
    public static List<InvDatabase> list = new List<InvDatabase>();

    /// <summary>Entries of this database.</summary>
    public List<InvBaseItem> items = new List<InvBaseItem>();

    private void OnEnable()
    {
        if (!list.Contains(this)) list.Add(this);
    }

    private void OnDisable()
    {
        list.Remove(this);
    }

    private void OnDestroy()
    {
        list.Remove(this);
    }

    /// <summary>The first entry with this ID in any listed database, or null.</summary>
    public static InvBaseItem FindByID(int id)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            InvDatabase db = list[i];
            if (db == null) continue;
            for (int j = 0; j < db.items.Count; ++j)
            {
                InvBaseItem item = db.items[j];
                if (item != null && item.id == id) return item;
            }
        }
        return null;
    }
}
