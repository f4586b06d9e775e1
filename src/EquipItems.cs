/*
 * At start, equips the items listed in itemIDs on this object's InvEquipment, adding that
 * component if it is absent. Each ID is looked up in InvDatabase, and IDs that do not resolve are
 * only logged.
 */
using UnityEngine;

/// <summary>
/// Example of how to use the InventoryEngine's InvEquipment class. Script should be attached to the player.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			
			if (equipment == null)
			{
				equipment = gameObject.AddComponent<InvEquipment>();
			}

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					// The integer Random.Range excludes its upper bound, so quality is drawn from
					// 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Only this component is removed, so the items are equipped once, even when itemIDs is
		// empty.
		Destroy(this);
	}
}
