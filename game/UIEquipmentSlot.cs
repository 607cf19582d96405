using UnityEngine;

/// <summary>
/// Item slot used to back the equipped items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	// Returns the item that should be displayed
#if UNITY_3_5
	protected override InvGameItem observedItem
	{
		// Return the equipped item
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	// Item slot is notifying us that a new item has been dropped into it
	protected override InvGameItem Replace (InvGameItem item)
	{
		// Equip the item -- this should replace the previous one with the new one
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
#else
	protected override InvGameItem observedItem
	{
		get
		{
			// Return the equipped item
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	// Item slot is notifying us that a new item has been dropped into it
	protected override InvGameItem Replace (InvGameItem item)
	{
		// Equip the item -- this should replace the previous one with the new one
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
#endif
}
