/*
 * On click, equips a randomly chosen item from the first database, with random quality and level,
 * onto the assigned equipment.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

    private void OnClick()
    {
        if (equipment == null) return;

        var items = InvDatabase.list[0].items;
        if (items.Count == 0) return;

        var index = Random.Range(0, items.Count);
        var baseItem = items[index];
        // The list index is passed as the item's ID, and quality is drawn from 0 to 11.
        var gameItem = new InvGameItem(index, baseItem);
        gameItem.quality = (InvGameItem.Quality)Random.Range(0, 12);
        gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
        equipment.Equip(gameItem);
    }
}
