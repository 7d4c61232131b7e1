/*
 * Zero-energy resource named Food; using it adds 10 health through HealthManager.
 */
using UnityEngine;

public class Food : Resource
{
    public Food()
    {
        this.Name = "Food";
        this.EnergyRequired = 0;

    }
    public override void UseItem()
    {
        HealthManager.Instance.IncreaseHealth(10);
    }

  
}
