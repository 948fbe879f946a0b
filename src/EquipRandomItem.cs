using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

    private void OnClick()
    {
        if (equipment == null) return;

        // Picks only from the first database; the list index is used as the item ID.
        var items = global::InvDatabase.list[0].items;
        if (items.Count == 0) return;

        // Quality values 0 to 11, since the int Random.Range excludes 12.
        var num = 12;
        var index = UnityEngine.Random.Range(0, items.Count);
        var baseItem = items[index];
        var gameItem = new global::InvGameItem(index, baseItem);
        gameItem.quality = (global::InvGameItem.Quality)UnityEngine.Random.Range(0, num);
        gameItem.itemLevel = global::NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
        equipment.Equip(gameItem);
    }
}
