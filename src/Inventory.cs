using UnityEngine;

public class Inventory
{
    /// <summary>
    /// The count held in the saved game, kept under the item's name.
    /// </summary>
    public static int GetItemCount(ItemType item)
    {
        return PlayerPrefs.GetInt(item.ToString(), 0);
    }
}
