/*
 * Exercises the inventory scripts against a database holding one sword with id 1, item levels 3 to
 * 4 and a blade prefab as its attachment. The tests check equipping by id, random equipping on
 * click, attachment points, and swapping the held item between an equipment slot and a storage
 * slot.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
	readonly InvDatabase database;
	readonly InvBaseItem sword = new InvBaseItem { id = 1, slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 4 };

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with a fresh scene and an
	/// emptied static InvDatabase.list.
	/// </summary>
	public InventoryTests()
	{
		Host.Scene();
		InvDatabase.list.Clear();
		database = Host.Add<InvDatabase>("database");
		database.items.Add(sword);
		sword.attachment = Host.Make("blade", prefab: true);
	}

	[Fact]
	public void I1_ItemsAreEquippedByIdAndUnknownIdsLogged()
	{
		var equip = Host.Add<EquipItems>("hero");
		equip.itemIDs = new[] { 1, 9 };
		// Output captures the console, where the stub's Debug.Log writes, so the message for the
		// unknown id 9 can be checked.
		string log = Host.Output(() => Engine.Frame(2));
		var item = equip.gameObject.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon);
		Assert.Same(sword, item.baseItem);
		Assert.InRange(item.itemLevel, 3, 4);
		Assert.InRange((int)item.quality, 0, 11);
		Assert.Contains("Can't resolve the item ID of 9", log);
		// equip compares equal to null, so the script is expected to destroy itself after
		// equipping.
		Assert.True(equip == null);
	}

	[Fact]
	public void I2_ClickEquipsARandomItemOfTheFirstDatabase()
	{
		var button = Host.Add<EquipRandomItem>("button");
		Engine.Frame();
		// The first click comes before equipment is set and must pass without error.
		button.SendMessage("OnClick");
		button.equipment = Host.Add<InvEquipment>("hero");
		button.SendMessage("OnClick");
		Assert.Same(sword, button.equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem);
		// With the database emptied and the slot cleared, a click is expected to leave the slot
		// empty.
		database.items.Clear();
		button.equipment.Replace(InvBaseItem.Slot.Weapon, null);
		button.SendMessage("OnClick");
		Assert.Null(button.equipment.GetItem(InvBaseItem.Slot.Weapon));
	}

	[Fact]
	public void I3_AttachmentPointHoldsOneCopyOfItsPrefab()
	{
		var hero = Host.Add<InvEquipment>("hero");
		var point = Host.Add<InvAttachmentPoint>("hand", new Vector3(1, 2, 3));
		point.transform.parent = hero.transform;
		point.slot = InvBaseItem.Slot.Weapon;
		var shield = Host.Make("shield", prefab: true);
		var child = point.Attach(shield);
		// The copy is expected to hang under the point at the point's world position (1, 2, 3).
		Assert.True(child.transform.parent == point.transform && child.transform.position == new Vector3(1, 2, 3));
		Assert.Same(child, point.Attach(shield));
		hero.Equip(new InvGameItem(1, sword));
		Engine.Frame();
		// Equipping the sword is expected to replace the shield copy with a copy of the blade
		// prefab, which keeps the name "blade".
		Assert.True(child == null && point.Attach(sword.attachment).name == "blade");
		hero.Replace(InvBaseItem.Slot.Weapon, null);
		Engine.Frame();
		Assert.True(point.Attach(null) == null);
	}

	[Fact]
	public void I4_ClickedSlotTakesTheHeldItemAndGivesBackTheOldOne()
	{
		var equipped = Host.Add<UIEquipmentSlot>("weapon slot");
		equipped.equipment = Host.Add<InvEquipment>("hero");
		equipped.slot = InvBaseItem.Slot.Weapon;
		var stored = Host.Add<UIStorageSlot>("bag slot");
		stored.storage = Host.Add<UIItemStorage>("bag");
		stored.slot = 2;
		var first = new InvGameItem(1, sword);
		var second = new InvGameItem(1, sword);
		Engine.Frame();
		UIItemSlot.heldItem = first;
		equipped.SendMessage("OnClick");
		Assert.True(equipped.shownItem == first && UIItemSlot.heldItem == null);
		UIItemSlot.heldItem = second;
		equipped.SendMessage("OnClick");
		// The second click swaps the items: the slot shows second, and first goes back to being
		// held.
		Assert.True(equipped.shownItem == second && UIItemSlot.heldItem == first);
		stored.SendMessage("OnClick");
		Assert.True(stored.shownItem == first && stored.storage.GetItem(2) == first && UIItemSlot.heldItem == null);
	}
}
