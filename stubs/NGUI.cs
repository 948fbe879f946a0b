// Stand-in for the NGUI plug-in: NGUITools and the types of its inventory example that the
// scripts use.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	// Both ends included.
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}

public class InvBaseItem
{
	public int id;
	public string name;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Poor,
		Worn,
		Plain,
		Sturdy,
		Fine,
		Good,
		Great,
		Superior,
		Rare,
		Epic,
		Legendary
	}

	public Quality quality;
	public int itemLevel = 1;
	public readonly int id;
	public readonly InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

// A database of items in the scene.
public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static List<InvDatabase> list
	{
		get { return new List<InvDatabase>(FindObjectsOfType<InvDatabase>()); }
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase database in list)
			foreach (InvBaseItem item in database.items)
				if (item.id == id)
					return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	/// <summary>
	/// Only appends here, so items pile up; NGUI's Equip replaces the item in the base item's slot
	/// and returns the old one.
	/// </summary>
	public void Equip(InvGameItem item)
	{
		equippedItems.Add(item);
	}
}
