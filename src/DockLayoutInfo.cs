using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

/// <summary>
/// Records where a pane sits when docked, auto-hidden and floating. Owner is fixed at construction.
/// Everything else changes only through the three setters below.
/// </summary>
internal sealed class DockLayoutInfo
{
    //Fields
    DockPane owner;
    NestedPaneCollection container;

    DockPane containerPane;

    DockAlignment alignment;

    /// <summary>
    /// Both proportions start at 0.5, an even split, until a setter supplies a value. Later values
    /// are not range-checked.
    /// </summary>
    double proportion = 0.5;

    bool isAutoHide;

    DockPane autoHidePane;

    DockAlignment autoHideAlignment;

    double autoHideProportion = 0.5;

    /// <summary>
    /// Empty bounds mean none have been recorded yet.
    /// </summary>
    Rectangle floatBounds = Rectangle.Empty;

    Rectangle hideBounds = Rectangle.Empty;

    Rectangle dockBounds = Rectangle.Empty;
    //Constructors
    internal DockLayoutInfo(DockPane pane)
    {
        owner = pane;
    }

    public DockPane Owner()
    {
        DockLayoutInfo info = this;

        return info.owner;
    }

    public NestedPaneCollection Container()
    {
        DockLayoutInfo info = this;

        return info.container;
    }

    public DockPane ContainerPane()
    {
        DockLayoutInfo info = this;

        return info.containerPane;
    }

    public DockAlignment Alignment()
    {
        DockLayoutInfo info = this;

        return info.alignment;
    }

    public double Proportion()
    {
        DockLayoutInfo info = this;

        return info.proportion;
    }

    public bool IsAutoHide()
    {
        DockLayoutInfo info = this;

        return info.isAutoHide;
    }

    public DockPane AutoHidePane()
    {
        DockLayoutInfo info = this;

        return info.autoHidePane;
    }

    public DockAlignment AutoHideAlignment()
    {
        DockLayoutInfo info = this;

        return info.autoHideAlignment;
    }

    public double AutoHideProportion()
    {
        DockLayoutInfo info = this;

        return info.autoHideProportion;
    }

    public Rectangle FloatBounds()
    {
        DockLayoutInfo info = this;

        return info.floatBounds;
    }

    public Rectangle HideBounds()
    {
        DockLayoutInfo info = this;

        return info.hideBounds;
    }

    public Rectangle DockBounds()
    {
        DockLayoutInfo info = this;

        return info.dockBounds;
    }
    //Methods
    internal void SetContainer(NestedPaneCollection container, DockPane referencedPane, DockAlignment dockAlignment, double proportion)
    {
        // The four docked values are replaced together, so container, reference pane, alignment
        // and proportion always come from the same call.
        this.container = container;
        containerPane = referencedPane;
        alignment = dockAlignment;
        this.proportion = proportion;
    }

    internal void SetAutoHide(bool boolValue, DockPane referencedPane, DockAlignment dockAlignment, double proportion)
    {
        // SetAutoHide leaves the docked values untouched, so both layouts are held at once.
        isAutoHide = boolValue;
        autoHidePane = referencedPane;
        autoHideAlignment = dockAlignment;
        autoHideProportion = proportion;
    }

    internal void SetBounds(Rectangle rectFloat, Rectangle rectHide, Rectangle rectDock)
    {
        floatBounds = rectFloat;
        hideBounds = rectHide;
        dockBounds = rectDock;
    }
}
