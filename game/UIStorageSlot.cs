using UnityEngine;

/// <summary>
/// Item slot used to back UI storage elements on buttons.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	// Returns the item that should be displayed
#if UNITY_3_5
	protected override InvGameItem observedItem
	{
		// Return the equipped item
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	// Item slot is notifying us that a new item has been dropped into it
	protected override InvGameItem Replace (InvGameItem item)
	{
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
#else
	protected override InvGameItem observedItem
	{
		get
		{
			// Return the equipped item
			return (storage != null) ? storage.GetItem(slot) : null;
		}
	}

	// Item slot is notifying us that a new item has been dropped into it
	protected override InvGameItem Replace (InvGameItem item)
	{
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
#endif
}
