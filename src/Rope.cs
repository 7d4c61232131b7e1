/*
 * Zero-energy resource named Rope whose use asks ResourceManager to spend one Rope.
 */
using UnityEngine;

public class Rope : Resource
{

    public Rope()
    {
        Name = "Rope";
        EnergyRequired = 0;
    }
    public override void UseItem()
    {
        ResourceManager.Instance.UseResource(ResourceType.Rope, 1);
    }
    void Start()
    {

    }

    void Update()
    {

    }
}
