/*
 * Keeps one lazily created health value, starting at 100, which callers raise or lower by whole
 * amounts through the shared Instance.
 */
using Assets.Scripts;

public class HealthManager
{
    private static HealthManager _instance;

    public HealthManager()
	{
        health = 100;
	}

    public double health { get; set; }

    public static HealthManager Instance
	{
		get 
		{ 
			if(_instance == null)
			{
                _instance = new HealthManager();
			}
            return _instance;
		}
	}

    /// <summary>
    /// Adds count with no upper cap and always returns true, so a negative count lowers health
    /// instead.
    /// </summary>
    public bool IncreaseHealth(int count)
    {
        health += count;
        return true;
    }

    /// <summary>
    /// Subtracts count with no lower bound, so health can drop below zero.
    /// </summary>
    public bool DescreaseHealth(int count)
    {
        health -= count;
        return true;
    }
}
