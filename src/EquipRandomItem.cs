/*
 * On each click, picks a random item from the first database's item list, gives it a random
 * quality and a level within that item's range, and equips it.
 */
using System.Collections.Generic;

/// <summary>
/// Put an item into a random slot when the object is clicked.
/// </summary>

[UnityEngine.AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : UnityEngine.MonoBehaviour
{
	public InvEquipment equipment;
	
	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		// An empty list leaves no index for the integer Random.Range below to return.
		if (items.Count == 0) return;
		
		// Integer Random.Range excludes its maximum, so quality is one of 0 through 11.
		int highestQuality = 12;
		int index = UnityEngine.Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, highestQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
