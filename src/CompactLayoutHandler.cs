using System.Collections.Generic;

/// <summary>
/// Item list that puts every item it adds into compact mode.
/// </summary>
internal sealed class CompactLayoutHandler : DataSource
{
    readonly HoverTip context;
    /// <summary>
    /// manager must be non-null, because its Panel is handed to the base list at construction.
    /// </summary>
    internal CompactLayoutHandler(HoverTip manager)
    {
        context = manager;
        SetPanel(manager.Panel);
        SetRenderer(manager.Owner);
    }
    public HoverTip Context()
    {
        return context;
    }
    /// <summary>
    /// Mode is set before the base add, so the item is already compact when the base code receives
    /// it. A null control throws here.
    /// </summary>
    public override void AddItem(HoverTip control)
    {
        control.SetMode(ItemMode.Compact);
        base.AddItem(control);
    }
    public override void AddItem(IEnumerable<HoverTip> controls)
    {
        foreach (HoverTip control in controls)
            control.SetMode(ItemMode.Compact);
        base.AddItem(controls);
    }
    public override void AddItem(int index, HoverTip control)
    {
        control.SetMode(ItemMode.Compact);
        base.AddItem(index, control);
    }
}
