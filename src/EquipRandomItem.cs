/*
 * On click, equips one random template from the first InvDatabase list onto the assigned
 * equipment, with random quality and level. It does nothing without equipment or when that list is
 * empty.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQ = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem template = items[index];
        
		InvGameItem item = new InvGameItem(index, template);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQ);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
		equipment.Equip(item);
	}
}
