/*
 * One-energy resource named Wood; using it adds one Spear through ResourceManager.PickUpResource.
 */
using UnityEngine;

public class Wood : Resource
{
    public Wood()
    {
        this.Name = "Wood";
        this.EnergyRequired = 1;

    }
    public override void UseItem()
    {
        ResourceManager.Instance.PickUpResource("Spear");
    }
    
}
