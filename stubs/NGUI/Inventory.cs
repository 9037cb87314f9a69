// Stand-in for NGUI's inventory example (InvBaseItem, InvGameItem, InvDatabase, InvEquipment and
// UIItemSlot): item kinds in databases, items made from them, and the items a character wears, one
// per slot.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot
	{
		None,
		Head,
		Body,
		Hands,
		Legs,
		Feet
	}

	public int id;
	public Slot slot;
	public int minItemLevel;
	public int maxItemLevel;
}

public class InvGameItem
{
	// Twelve grades, from worst to best.
	public enum Quality
	{
		Ruined,
		Poor,
		Worn,
		Plain,
		Common,
		Good,
		Fine,
		Great,
		Superb,
		Rare,
		Epic,
		Legendary
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

// The active databases are the list; an item is found by its id across all of them.
public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list
	{
		get { return FindObjectsOfType<InvDatabase>(); }
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase database in list)
			foreach (InvBaseItem item in database.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts the item in its kind's slot and gives back what was there.
	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		if (item != null) equipped[slot] = item;
		else equipped.Remove(slot);
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return equipped.TryGetValue(slot, out item) ? item : null;
	}
}

// A slot on screen that shows an item held elsewhere; the subclass says which, and how to swap it.
public abstract class UIItemSlot : MonoBehaviour
{
	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);
}
