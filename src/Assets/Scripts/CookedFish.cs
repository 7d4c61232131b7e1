/*
 * Zero-energy resource: using it adds 30 health, then spends one Food through ResourceManager,
 * whose Food use adds 10 more health when it succeeds.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class CookedFish : Resource
    {
        public CookedFish()
        {
            this.Name = "Cooked Fish";
            this.EnergyRequired = 0;
        }
        public override void UseItem()
        {
            HealthManager.Instance.IncreaseHealth(30);
            ResourceManager.Instance.UseResource(ResourceType.Food, 1);
        }
    }
}
