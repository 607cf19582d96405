using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script is attached just for show, it's not necessary for the equipment to work.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Items are drawn only from the first database. The function returns early when it holds
		// no items.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		const int qualityCount = 12;

		// The int overload of Random.Range excludes its maximum, so the index is always valid.
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		InvGameItem gameItem = new InvGameItem(index, baseItem);
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		equipment.Equip(gameItem);
	}
}
