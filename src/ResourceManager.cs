/*
 * Central resource store and game outcome. Start publishes the instance and seeds the counts.
 * PickUpResource turns a string tag into a type, raises its count and updates ScoreManager.
 * UseResource and DropResource turn a type into a Resource object, check the counts, decrement
 * them and run that object's UseItem, which may itself pick up or spend other resources. TryRaft
 * picks the Win or Lose scene from ScoreManager's wood count.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResourceManager : MonoBehaviour {

    /// <summary>
    /// Start adds Food (at 1), Wood, Spear and Ore (at 0); indexing any other type throws
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<ResourceType, int> resources = new Dictionary<ResourceType, int>();
    /// <summary>
    /// TryRaft compares this with ScoreManager.WoodCount, which PickUpResource raises on each Wood
    /// pickup.
    /// </summary>
    private const int _raftUpgradeWood = 20;
    public GUISkin NavSkin;
    public static ResourceManager Instance;

    /// <summary>
    /// Spends one Wood, and Wood's use picks up a Spear. With Wood 3 and 10 action points, 10 &gt;
    /// 1 passes, leaving Wood 2 and Spear +1.
    /// </summary>
    public void OnWoodButton_Click()
    {
        UseResource(ResourceType.Wood, 1);
    }
    
    public void OnMetalButton_Click()
    {
    
    }

    /// <summary>
    /// Spends one Food, whose use adds 10 health.
    /// </summary>
    public void OnFoodButton_Click()
    {
        UseResource(ResourceType.Food, 1);
    }

    void Start()
    {
        // The last instance to start becomes Instance, and the dictionary is rebuilt here,
        // replacing the field initializer's.
        Instance = this;
        resources = new Dictionary<ResourceType, int>();
        resources.Add(ResourceType.Food, 1);
        resources.Add(ResourceType.Wood, 0);
        resources.Add(ResourceType.Spear, 0);
        resources.Add(ResourceType.Ore, 0);
    }
    
    void Update() {

    }
    
    public void PickUpResource(string tag)
    {
        // Every pickup adds exactly one unit.
        int amount = 1;

        // An unknown tag maps to Null, and the indexer then throws before any score counter
        // changes.
        ResourceType type = ResourceMapper(tag);
        resources[type] += amount;

        // Score counters track only the Food, Wood and Metal tags; a Spear pickup changes only the
        // dictionary.
        switch (tag)
        {
            case "Food":
                Assets.Scripts.ScoreManager.FoodCount += amount;
                break;
            case "Wood":
                Assets.Scripts.ScoreManager.WoodCount += amount;
                break;
            case "Metal":
                Assets.Scripts.ScoreManager.MetalCount += amount;
                break;
            case "Spear":
                break;
            default:
                break;
        }

        Debug.Log("Successfully picked up " + tag);
    }

    /// <summary>
    /// Maps pickup tags to types, "Metal" to ore; anything unlisted becomes ResourceType.Null.
    /// </summary>
    private ResourceType ResourceMapper(string tag)
    {
        switch (tag)
        {
            case "Food":
                return ResourceType.Food;
            case "Wood":
                return ResourceType.Wood;
            case "Spear":
                return ResourceType.Spear;
            case "Metal":
                return ResourceType.Ore;
            default:
                return ResourceType.Null;
        }
    }

    private Resource ResourceMapper(ResourceType type)
    {
        // Food, Wood and Spear get fresh objects; any other type, Ore included, yields null. Once
        // its count check passes, UseResource or DropResource then ends in its catch.
        switch (type)
        {
            case ResourceType.Food:
                return new Food();
            case ResourceType.Wood:
                return new Wood();
            case ResourceType.Spear:
                return new Assets.Scripts.Spear();
            default:
                return null;
        }
    }

    public Boolean UseResource(ResourceType type, int amount)
    {
        try
        {
            var resource = ResourceMapper(type);

            // The count check runs first and short-circuits. Action points must strictly exceed
            // the cost: a Spear with EnergyRequired 1 passes at 10 points but fails at 1.
            if (resources[type] >= amount && PlayerManager.Instance.ActionPoints > resource.EnergyRequired * amount)
            {
                resources[type] -= amount;

                // UseItem runs once here, while DropResource runs it once per unit.
                resource.UseItem();

                // this.tag is the manager's GameObject tag, not the resource name.
                Debug.Log("Successfully used " + this.tag);
                return true;
            }

            Console.WriteLine("Can't use resource due to not having enough");
            return false;
        }
        catch (Exception)
        {
            Console.WriteLine("Failed to use " + this.tag);
            return false;
        }
    }

    public Boolean DropResource(ResourceType type, int amount)
    {
        try
        {
            var resource = ResourceMapper(type);

            // Only the count is checked; dropping ignores action points.
            if (resources[type] >= amount)
            {
                resources[type] -= amount;

                // Dropping 2 Wood lowers Wood by 2 and, through two Wood uses, adds 2 Spears.
                for(int i = 0; i < amount; i++) {
                    resource.UseItem();
                }
                
                Console.WriteLine("Successfully used " + this.tag);
                return true;
            }

            Console.WriteLine("Can't use resouce due to not having enough");
            return false;
        }
        catch(Exception)
        {
            Console.WriteLine("Failed to drop  " + this.tag);
            return false;
        }
    }

    public void TryRaft()
    {
        Debug.Log("Try Raft");
        // A WoodCount of 20 loads Win; 19 loads Lose.
        if (Assets.Scripts.ScoreManager.WoodCount >= _raftUpgradeWood)
        {
            SceneManager.LoadScene("Win");
        }
        else
        {
            SceneManager.LoadScene("Lose");
        }
    }
}
