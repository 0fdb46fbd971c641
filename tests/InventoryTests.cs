/*
 * Checks the inventory scene: items equipped at start, a random item equipped on click, and slot
 * clicks that swap the stored or equipped item with the one being carried. It also checks that an
 * equipped item's model hangs at its attachment point. Each test starts the scene through
 * HostTest.Play with no saved keys and types click commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : HostTest
{
	static InvEquipment Equipment { get { return Object("Hero").GetComponent<InvEquipment>(); } }

	[Fact]
	public void ListedItemsAreEquippedAtStart ()
	{
		string printed = Play("Inventory", "");
		// An item listed with ID 99 cannot be found, so a warning is printed and that item is left
		// out.
		Assert.Contains("warning: Can't resolve the item ID of 99", printed);
		InvGameItem sword = Equipment.GetItem(InvBaseItem.Slot.Weapon), shield = Equipment.GetItem(InvBaseItem.Slot.Shield);
		Assert.Equal("Sword", sword.baseItem.name);
		Assert.Equal("Shield", shield.baseItem.name);
		Assert.All(new[] { sword, shield }, item =>
		{
			// Item quality is compared through its int value, which is expected to lie between 0
			// and 11.
			Assert.InRange((int)item.quality, 0, 11);
			Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
		});
		// Once the scene has started, Hero is expected to carry no EquipItems component.
		Assert.Null(Object("Hero").GetComponent<EquipItems>());
		Assert.Equal("Armor", Object("Mannequin").GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Body).baseItem.name);
		Assert.Equal(sword.name, Text("WeaponSlot"));
	}

	[Fact]
	public void ClickEquipsARandomItemOfTheFirstDatabase ()
	{
		Play("Inventory", "", "click EquipRandomItem");
		InvDatabase db = Object("ItemDatabase").GetComponent<InvDatabase>();
		// The random item carries its list index as its ID.
		Assert.Contains(db.items.Select(i => Equipment.GetItem(i.slot)), item => item != null && item.id == db.items.IndexOf(item.baseItem));
	}

	[Fact]
	public void SlotsSwapTheirItemWithTheCarriedOne ()
	{
		Play("Inventory", "", "click StorageSlot1");
		// Clicking a filled storage slot picks its item up, which leaves that slot's label empty.
		Assert.Equal("", Text("StorageSlot1"));
		// A slot with neither equipment nor storage shows nothing and hands the item back.
		Type("click SpareSlot");
		Assert.Equal("", Text("SpareSlot"));
		Type("click WeaponSlot");
		// The weapon slot takes the carried Axe and hands back the equipped Sword, which the
		// storage slot then takes.
		Assert.StartsWith("Axe", Text("WeaponSlot"));
		Type("click StorageSlot1");
		Assert.StartsWith("Sword", Text("StorageSlot1"));
		Assert.Equal("Axe", Equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
	}

	[Fact]
	public void EquippedItemSitsAtItsAttachmentPoint ()
	{
		Play("Inventory", "");
		Transform sword = Object("SwordModel(Clone)").transform;
		Assert.Equal("WeaponPoint", sword.parent.name);
		Assert.Equal(Vector3.zero, sword.localPosition);
		Type("click StorageSlot1", "click WeaponSlot");
		// Once the sword is swapped out, its model clone is gone, and the axe model hangs at
		// WeaponPoint instead.
		Assert.DoesNotContain(Engine.scene, o => o.name == "SwordModel(Clone)");
		Assert.Equal("WeaponPoint", Object("AxeModel(Clone)").transform.parent.name);
		Type("click StorageSlot1");
	}
}
