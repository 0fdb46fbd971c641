/// <summary>
/// Instantiate the item on start, and put it into the appropriate equipment slot.
/// </summary>

[UnityEngine.AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : UnityEngine.MonoBehaviour
{
	public int[] itemIDs;
	
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			// Adds an InvEquipment when none is present so that Equip has a target.
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();
			// The integer Random.Range excludes its upper bound, so quality runs from 0 to 11.
			int highestQuality = 12;
			
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);
				
				if (bi != null)
				{
					InvGameItem item = new InvGameItem(id, bi);
					item.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, highestQuality);
					item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					equipment.Equip(item);
				}
				else UnityEngine.Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Destroy this component when it's not needed anymore
		UnityEngine.Object.Destroy(this);
	}
}
