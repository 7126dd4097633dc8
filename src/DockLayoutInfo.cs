/*
 * Records where one DockPane sits in each layout state: its docked placement in a nested pane
 * collection, its auto-hide placement, and three bounds rectangles. The owner is fixed by the
 * constructor, and every other value changes only through the three internal setters, each of
 * which replaces its whole group in one call, while the public getters read them back. Before any
 * setter runs, both proportions read 0.5, the rectangles are empty, the references are null and
 * the auto-hide flag is false.
 */
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

internal sealed class DockLayoutInfo
{
    //Fields
    DockPane owner;
    NestedPaneCollection container;

    DockPane containerPane;

    DockAlignment alignment;

    /// <summary>
    /// Half is what Proportion returns until SetContainer supplies a value.
    /// </summary>
    double proportion = 0.5;

    bool isAutoHide;

    DockPane autoHidePane;

    DockAlignment autoHideAlignment;

    double autoHideProportion = 0.5;

    /// <summary>
    /// All three rectangles stay empty until SetBounds is called.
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
        return owner;
    }

    public NestedPaneCollection Container()
    {
        return container;
    }

    public DockPane ContainerPane()
    {
        return containerPane;
    }

    public DockAlignment Alignment()
    {
        return alignment;
    }

    public double Proportion()
    {
        return proportion;
    }

    public bool IsAutoHide()
    {
        return isAutoHide;
    }

    public DockPane AutoHidePane()
    {
        return autoHidePane;
    }

    public DockAlignment AutoHideAlignment()
    {
        return autoHideAlignment;
    }

    public double AutoHideProportion()
    {
        return autoHideProportion;
    }

    public Rectangle FloatBounds()
    {
        return floatBounds;
    }

    public Rectangle HideBounds()
    {
        return hideBounds;
    }

    public Rectangle DockBounds()
    {
        return dockBounds;
    }
    //Methods
    internal void SetContainer(NestedPaneCollection container, DockPane referencedPane, DockAlignment dockAlignment, double proportion)
    {
        // The four docked-placement values are replaced together, so pane, alignment and
        // proportion always come from the same call.
        this.container = container;
        containerPane = referencedPane;
        alignment = dockAlignment;
        this.proportion = proportion;
    }

    internal void SetAutoHide(bool isAutoHide, DockPane referencedPane, DockAlignment dockAlignment, double proportion)
    {
        // Passing false still overwrites the stored auto-hide pane, alignment and proportion.
        this.isAutoHide = isAutoHide;
        autoHidePane = referencedPane;
        autoHideAlignment = dockAlignment;
        autoHideProportion = proportion;
    }

    internal void SetBounds(Rectangle rectFloat, Rectangle rectHide, Rectangle rectDock)
    {
        // The arguments are float, hide and dock, in that order, and a swapped call would store
        // the rectangles in the wrong slots.
        floatBounds = rectFloat;
        hideBounds = rectHide;
        dockBounds = rectDock;
    }
}
