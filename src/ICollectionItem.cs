/// <summary>
/// Members an item needs: add a BaseItem to inventory, act, and dispose.
/// </summary>
public interface ICollectionItem
{
    void addItemToInventory(BaseItem item);
    void doAction();
    void dispose();
}
