/*
 * Counts held items keyed by each item's runtime class name, so all instances of one subclass
 * share one entry. Adding creates the entry at 1 or increments it. Removing decrements it and
 * deletes the entry at zero, so no stored count is ever zero. Both methods catch any exception,
 * write its message to standard error and report false.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class InventoryManager : MonoBehaviour
{
    private Dictionary<string, int> inventory;

    private InventoryManager()
    {
        this.inventory = new Dictionary<string, int>();
    }

    /// <summary>
    /// Returns true once the count for the item's class has gone up by one.
    /// </summary>
    private bool addItemToInventory(BaseItem item)
    {
        try
        {
            String itemName = item.GetType().Name;

            if (this.inventory.ContainsKey(itemName))
            {
                this.inventory[itemName] += 1;
            }
            else
            {
                this.inventory.Add(itemName, 1);
            }

            return true;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return false;
        }
    }

    private Boolean removeItemFromInventory(BaseItem item)
    {
        try
        {
            String itemName = item.GetType().Name;

            if (this.inventory.ContainsKey(itemName))
            {
                this.inventory[itemName] -= 1;
            }
            else
            {
                // An item class with no entry cannot be removed, and the dictionary is left as it
                // was.
                return false;
            }

            // Dropping the entry at zero means ContainsKey alone tells whether any item of that
            // class is held.
            if (this.inventory[itemName] == 0)
            {
                this.inventory.Remove(itemName);
            }

            return true;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
            return false;
        }
    }
}
