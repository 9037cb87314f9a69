/*
 * Equips a randomly chosen item from the first item database, with random quality and level, when
 * clicked.
 */
using UnityEngine;

/// <summary>
/// Easy way to equip a random item on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		var itemList = InvDatabase.list[0].items;

		if (itemList.Count == 0) return;
		int maxQuality = 12;
		// Integer Range excludes its maximum, so id is a valid index; it also becomes the item's
		// ID.
		int id = Random.Range(0, itemList.Count);
		InvBaseItem bi = itemList[id];
		InvGameItem item = new InvGameItem(id, bi);	
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
