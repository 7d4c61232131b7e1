/// <summary>
/// Holds all resources that can be used to build items
/// </summary>
public enum ResourceType
{
    /// <summary>
    /// Null marks no resource; other values are distinct building resources.
    /// </summary>
    Null = 0,
    Food = 1,
    Wood = 2,
    Spear = 3,
    Ore = 4,
    Rope = 5,
}
