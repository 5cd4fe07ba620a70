/*
 * Equips a fixed list of items once at startup. Each ID in itemIDs is looked up in InvDatabase,
 * given a random quality and level, and equipped on this object's InvEquipment, which is added if
 * missing.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment inv = GetComponent<InvEquipment>();
			if (inv == null) inv = gameObject.AddComponent<InvEquipment>();

			int maxQ = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem template = InvDatabase.FindByID(id);

				if (template != null)
				{
					InvGameItem item = new InvGameItem(id, template);
					// Integer Random.Range leaves out its upper bound, so the quality index runs
					// from 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQ);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
					inv.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}
