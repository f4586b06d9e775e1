// Stand-in for NGUI's inventory example classes and its click events, which no registry serves:
// item databases, items, equipment, item slots and a camera component that sends OnClick.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public int id16;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Ruined, Cracked, Dented, Used, Plain, Fine, Good, Refined, Strong, Rare, Heroic, Mythic }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}

	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

// A database of items; every enabled database of the scene is in list.
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> databases = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return databases.ToArray(); } }

	void OnEnable() { databases.Add(this); }
	void OnDisable() { databases.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in databases)
			foreach (InvBaseItem item in db.items)
				if (item.id16 == id) return item;
		return null;
	}
}

// The items worn, one a slot.
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> worn = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	// Puts the item in the slot and gives back the one that was there.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		if (item == null) worn.Remove(slot);
		else worn[slot] = item;
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return worn.TryGetValue(slot, out item) ? item : null;
	}
}

public static class NGUITools
{
	public static int RandomRange(int min, int max)
	{
		return min >= max ? min : Random.Range(min, max + 1);
	}
}

// A slot showing an item in its label; a click swaps the item held by the pointer with it.
public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem heldItem;
	public TextMesh label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		heldItem = Replace(heldItem);
	}

	void Update()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item == null ? "" : item.name;
	}
}

// Sends OnClick to the object clicked through this camera, as NGUI's event system does.
public class UICamera : MonoBehaviour
{
	void Update()
	{
		RaycastHit hit;
		if (Input.GetMouseButtonUp(0) && Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))
			hit.collider.gameObject.SendMessage("OnClick");
	}
}
