/*
 * Abstract MonoBehaviour base implementing ICollectionItem for items, holding an inventory-manager
 * reference and a cost.
 */
using System;
using UnityEngine;

public abstract class BaseItem : MonoBehaviour, ICollectionItem
{
    private InventoryManager myManager;

    private Double cost;

    public void addItemToInventory(BaseItem item)
    {
    }

    public void dispose()
    {
    }

    public void doAction()
    {
    }

    protected BaseItem() { }
}
