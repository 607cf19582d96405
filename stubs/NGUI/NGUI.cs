// Stand-in for the NGUI members the game's scripts call: the click listener and sprite of the menu,
// and the inventory classes that the NGUI examples (EquipItems, InvAttachmentPoint, the item slots)
// use. Written from those callers.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Finds or adds itself on a GameObject; the OnClick that NGUI's UI camera sends calls onClick.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;
	void OnClick() { if (onClick != null) onClick(gameObject); }
	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIButton : MonoBehaviour { }

public static class NGUITools
{
	/// <summary>A whole number from min to max, both included.</summary>
	public static int RandomRange(int min, int max) => min == max ? min : Random.Range(min, max + 1);
}

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 50;
	/// <summary>What an InvAttachmentPoint of this slot attaches.</summary>
	public GameObject attachment;
}

[System.Serializable]
public class InvGameItem
{
	public enum Quality { Lowest, VeryLow, Low, BelowAverage, Average, AboveAverage, Good, VeryGood, High, VeryHigh, Excellent, Best }
	public Quality quality = Quality.Average;
	public int itemLevel = 1;
	public readonly int baseItemID;
	public readonly InvBaseItem baseItem;
	public InvGameItem(int id, InvBaseItem bi) { baseItemID = id; baseItem = bi; }
}

/// <summary>A component holding items; each database joins list when it wakes.</summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();
	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }
	public static InvBaseItem FindByID(int id)
	{
		foreach (var db in list)
			foreach (var item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>One item a slot; a replaced item is attached by the InvAttachmentPoints of its slot.</summary>
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();
	public InvGameItem Equip(InvGameItem item) => Replace(item.baseItem.slot, item);
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		// InvAttachmentPoint is the game's own script, so it is reached by name from this assembly.
		foreach (var point in gameObject.GetComponentsInChildren<MonoBehaviour>())
			if (point.GetType().Name == "InvAttachmentPoint" && Equals(point.GetType().GetField("slot").GetValue(point), slot))
				point.GetType().GetMethod("Attach").Invoke(point, new object[] { item != null ? item.baseItem.attachment : null });
		return previous;
	}
	public InvGameItem GetItem(InvBaseItem.Slot slot) => equipped.TryGetValue(slot, out var item) ? item : null;
}

/// <summary>Items by index.</summary>
public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> items = new List<InvGameItem>();
	public InvGameItem GetItem(int slot) => slot < items.Count ? items[slot] : null;
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

/// <summary>A click drops the item that the pointer holds into the slot, and the pointer takes what came back.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item that the pointer holds.</summary>
	public static InvGameItem heldItem;
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);
	/// <summary>The item the slot shows.</summary>
	public InvGameItem shownItem => observedItem;
	void OnClick() { heldItem = Replace(heldItem); }
}
