/*
 * Zero-energy resource: using it adds 10 health, then asks ResourceManager to spend one Food.
 */
using UnityEngine;

public class RawFish : Resource
{
    public RawFish()
    {
        this.Name = "Raw Fish";
        this.EnergyRequired = 0; 
    }
    public override void UseItem()
    {
        HealthManager.Instance.IncreaseHealth(10);
        ResourceManager.Instance.UseResource(ResourceType.Food, 1);
    }
}
