/*
 * Non-Unity base for resources: name, energy cost and an overridable use action.
 */
using System;

public abstract class Resource
{
    public String Name { get; set; }
    public int EnergyRequired { get; set; }
    
    protected Resource() { }

    public virtual void UseItem() { }
}
