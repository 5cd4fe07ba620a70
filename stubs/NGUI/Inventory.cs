// Stand-in for NGUI's example inventory: item templates, databases, game items, equipment and the item slot base.
using System.Collections.Generic;
using UnityEngine;

// An item template of a database.
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield }

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

// A list of item templates; every enabled database is in `list`.
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> mList = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list
	{
		get { mList.RemoveAll(d => d == null); return mList.ToArray(); }
	}

	void OnEnable() { if (!mList.Contains(this)) mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	// The template whose id16 is id, from the first database holding one; null if none.
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem it in db.items)
				if (it != null && it.id16 == id) return it;
		return null;
	}
}

// An item instance made from a template, with its own quality and level.
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public readonly int id;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi) { this.id = id; mBaseItem = bi; }

	public InvBaseItem baseItem { get { return mBaseItem; } }

	public string name { get { return mBaseItem == null ? null : quality + " " + mBaseItem.name; } }
}

// Items worn, one per slot.
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts item in its template's slot; returns the item it replaced.
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null) return null;
		return Replace(item.baseItem.slot, item);
	}

	// Puts item (or nothing, for null) in slot and returns the previous item. An item meant for another slot
	// is not taken and comes back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None) return item;
		if (item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;
		InvGameItem prev = GetItem(slot);
		if (item == null) mItems.Remove(slot); else mItems[slot] = item;
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem it;
		return mItems.TryGetValue(slot, out it) ? it : null;
	}
}

// A clickable slot: shows its item's name on `label`; a click swaps the item held in hand with the slot's.
public abstract class UIItemSlot : MonoBehaviour
{
	// The item picked up by the last click and not yet put down (shared by all slots).
	public static InvGameItem heldItem;

	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	protected virtual void OnClick() { heldItem = Replace(heldItem); }

	protected virtual void Update()
	{
		if (label == null) return;
		InvGameItem item = observedItem;
		label.text = item != null ? item.name : "";
	}
}
