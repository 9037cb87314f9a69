using UnityEngine;

/// <summary>
/// This component tracks changes to the associated UIEquipSlot when it's created.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// With no equipment assigned, the slot shows nothing.
	/// </summary>
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment assigned, the item is handed back unchanged, so it returns to where it
		// came from.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
