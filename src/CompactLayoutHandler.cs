using System.Collections.Generic;

/// <summary>
/// Item list that puts every item it adds into compact mode.
/// </summary>
internal sealed class CompactLayoutHandler : DataSource
{
    readonly HoverTip ownerItem;
    /// <summary>
    /// ownerItem must be non-null, because its Panel is handed to the base list at construction.
    /// </summary>
    internal CompactLayoutHandler(HoverTip ownerItem)
    {
        this.ownerItem = ownerItem;
        SetPanel(ownerItem.Panel);
        SetRenderer(ownerItem.Owner);
    }
    public HoverTip OwnerItem()
    {
        return ownerItem;
    }
    /// <summary>
    /// Mode is set before the base add, so the item is already compact when the base code receives
    /// it. A null item throws here.
    /// </summary>
    public override void AddItem(HoverTip item)
    {
        item.SetMode(ItemMode.Compact);
        base.AddItem(item);
    }
    public override void AddItem(IEnumerable<HoverTip> items)
    {
        foreach (HoverTip item in items)
            item.SetMode(ItemMode.Compact);
        base.AddItem(items);
    }
    public override void AddItem(int index, HoverTip item)
    {
        item.SetMode(ItemMode.Compact);
        base.AddItem(index, item);
    }
}
