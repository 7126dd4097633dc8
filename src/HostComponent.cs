using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

/// <summary>
/// A group of cells on an anchor. When its cells are wider than it, a scroll region shows at its
/// left and at its right edge.
/// </summary>
[Designer(typeof(AdornerDesigner))]
internal sealed class HostComponent : Component
{
    private const int ScrollWidth = 12;

    private readonly List<Alignment> items = new List<Alignment>();
    private Anchor owner;
    private Rectangle bounds;
    private bool scrollVisible;
    private bool leftPressed;
    private bool leftHovered;
    private bool rightPressed;
    private bool rightHovered;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public List<Alignment> Items
    {
        get { return items; }
    }

    [Browsable(false)]
    public Anchor Owner
    {
        get { return owner; }
    }

    [Browsable(false)]
    public Rectangle Bounds
    {
        get { return bounds; }
    }

    internal void SetBounds(Rectangle value)
    {
        bounds = value;
    }

    /// <summary>
    /// Sets the owner and hands it, with this group, down to every cell and its items.
    /// </summary>
    internal void SetOwner(Anchor value)
    {
        owner = value;
        foreach (Alignment cell in items)
        {
            cell.SetOwner(value, this);
        }
    }

    internal void SetScrollRegions(bool visible)
    {
        scrollVisible = visible;
    }

    /// <summary>
    /// Left scroll region: shown, bounds, pressed and hovered.
    /// </summary>
    internal bool LeftScrollVisible
    {
        get { return scrollVisible; }
    }

    internal Rectangle LeftScrollBounds
    {
        get { return new Rectangle(bounds.Left, bounds.Top, ScrollWidth, bounds.Height); }
    }

    internal void SetLeftScrollPressed(bool value)
    {
        leftPressed = value;
    }

    internal void SetLeftScrollHovered(bool value)
    {
        leftHovered = value;
    }

    /// <summary>
    /// Right scroll region: shown, bounds, pressed and hovered.
    /// </summary>
    internal bool RightScrollVisible
    {
        get { return scrollVisible; }
    }

    internal Rectangle RightScrollBounds
    {
        get { return new Rectangle(bounds.Right - ScrollWidth, bounds.Top, ScrollWidth, bounds.Height); }
    }

    internal void SetRightScrollPressed(bool value)
    {
        rightPressed = value;
    }

    internal void SetRightScrollHovered(bool value)
    {
        rightHovered = value;
    }
}
