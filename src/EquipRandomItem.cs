using UnityEngine;

/// <summary>
/// Script that can be attached to an existing button, allowing you to create a randomly generated item with a random quality.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Items are drawn only from the first database in InvDatabase.list.
		System.Collections.Generic.List<InvBaseItem> list = InvDatabase.list[0].items;
		if (list.Count == 0) return;

		// Random quality
		int maxQuality = 12;
		int index = Random.Range(0, list.Count);
		InvBaseItem baseItem = list[index];
		InvGameItem item = new InvGameItem(index, baseItem);
		// Integer Random.Range excludes maxQuality, giving a quality from 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip it
		equipment.Equip(item);
	}
}
