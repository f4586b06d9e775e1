using UnityEngine;

/// <summary>
/// Simple example script of how the player's bag can be displayed and équipment items dragged into it.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Which equipment is being observed.
	/// </summary>
	
	public InvEquipment equipment;
	
	/// <summary>
	/// Which slot within the bag will be observed.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// Get the observed item -- the item in the equipment.
	/// </summary>

	protected override InvGameItem observedItem
	{
		// With no equipment assigned, the slot shows no item.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Item in slot changed. Update the equipped item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without equipment, the offered item is handed back unchanged.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
