/*
 * Zero-energy resource named Ore whose use asks ResourceManager to spend one Ore.
 */
using UnityEngine;

public class Ore : Resource
{

    public Ore()
    {
        Name = "Ore";
        EnergyRequired = 0;
    }
    public override void UseItem()
    {
        ResourceManager.Instance.UseResource(ResourceType.Ore, 1);
    }
    void Start () {
		
	}
	
	void Update () {
		
	}
}
