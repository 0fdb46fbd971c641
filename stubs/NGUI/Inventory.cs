// Stand-in for NGUI's inventory classes, the base of the game's inventory scripts, which no
// registry serves: items, databases, equipment and storage that store, find and swap items for real.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Head, Body }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	/// <summary>The prefab shown at the attachment point of the item's slot.</summary>
	public GameObject attachment;
}

public class InvGameItem
{
	/// <summary>Twelve grades, lowest first.</summary>
	public enum Quality { Junk, Worn, Plain, Sturdy, Fine, Keen, Rare, Prized, Heroic, Mythic, Fabled, Divine }

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi) { this.id = id; baseItem = bi; }

	public string name { get { return baseItem.name + " L" + itemLevel + " " + quality; } }
}

/// <summary>A list of base items; each database in a scene is in InvDatabase.list while it lives.</summary>
public class InvDatabase : MonoBehaviour
{
	public static readonly List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake () { list.Add(this); }
	void OnDestroy () { list.Remove(this); }

	public static InvBaseItem FindByID (int id) { return list.SelectMany(d => d.items).FirstOrDefault(i => i.id == id); }
}

/// <summary>The items worn, one a slot; each shows at the InvAttachmentPoint of its slot among this object's children.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public void Equip (InvGameItem item) { Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>Puts the item in the slot and returns the one it held; an item of another slot is handed back.</summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		foreach (InvAttachmentPoint ap in GetComponentsInChildren<InvAttachmentPoint>())
			if (ap.slot == slot) ap.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}
}

/// <summary>A fixed number of numbered places for items.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	public List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem (int slot) { return slot < items.Count ? items[slot] : null; }

	/// <summary>Puts the item in the place and returns the one it held; past the last place the item is handed back.</summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot >= maxItemCount) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}

/// <summary>A slot on screen: its label shows the observed item, and a click swaps that item with the carried one.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem mCarried;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);

	void OnClick () { mCarried = Replace(mCarried); }

	void Update ()
	{
		InvGameItem item = observedItem;
		label.text = item != null ? item.name : "";
	}
}
