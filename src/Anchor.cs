using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The owner control of groups, cells and items. It lays them out, paints them through its
/// renderer and routes the mouse to them through one ItemLayout.
/// </summary>
internal class Anchor : Control
{
    private readonly ObservedList items;
    private readonly ItemLayout layout;
    private ImageEffects2 renderer = new LayoutMetrics();
    private Padding contentPadding = new Padding(2);
    private bool itemsVisible = true;
    private BackgroundStyle backgroundStyle = BackgroundStyle.Default;

    /// <summary>
    /// The drop-down button whose panel is open, closed by the next click on an item.
    /// </summary>
    internal BindableComponent openDropDown;

    public Anchor()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        items = new ObservedList(this);
        layout = new ItemLayout(this, this);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ObservedList Items
    {
        get { return items; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ImageEffects2 Renderer
    {
        get { return renderer; }
        set
        {
            renderer = value;
            Invalidate();
        }
    }

    public Padding ContentPadding
    {
        get { return contentPadding; }
        set
        {
            contentPadding = value;
            RecalcLayout();
        }
    }

    [DefaultValue(true)]
    public bool ItemsVisible
    {
        get { return itemsVisible; }
        set
        {
            itemsVisible = value;
            RecalcLayout();
        }
    }

    public BackgroundStyle BackgroundStyle
    {
        get { return backgroundStyle; }
        set
        {
            backgroundStyle = value;
            Invalidate();
        }
    }

    /// <summary>
    /// True on a design surface.
    /// </summary>
    internal bool IsDesignSurface()
    {
        return Site != null && Site.DesignMode;
    }

    internal void OnItemsChanged()
    {
        RecalcLayout();
    }

    /// <summary>
    /// Measures every item in its mode and places the cells of each group left to right inside the
    /// content padding, with the items left to right inside each cell, 1 px apart. A cell takes the
    /// bounds of its items, a group the client area; a cell past the group's right edge is collapsed,
    /// and then both scroll regions of the group show. The mouse layout gets the new lists.
    /// </summary>
    public void RecalcLayout()
    {
        layout.GetGroups().Clear();
        layout.GetCells().Clear();
        layout.GetItems().Clear();
        using (Graphics graphics = CreateGraphics())
        {
            foreach (HostComponent group in Items)
            {
                group.SetOwner(this);
                group.SetBounds(ClientRectangle);
                layout.GetGroups().Add(group);
                int left = group.Bounds.Left + ContentPadding.Left;
                int top = group.Bounds.Top + ContentPadding.Top;
                foreach (Alignment cell in group.Items)
                {
                    layout.GetCells().Add(cell);
                    int x = left;
                    foreach (HoverTip item in cell.Items)
                    {
                        layout.GetItems().Add(item);
                        item.SetBounds(new Rectangle(new Point(x, top), item.MeasureTip(this, new LayoutContext(graphics, item.Mode))));
                        x = item.Bounds.Right + 1;
                    }
                    cell.SetBounds(cell.Items.Exists(item => item.Visible) ? cell.Items.GetBounds() : new Rectangle(left, top, 0, 0));
                    cell.SetCollapsed(cell.Bounds.Right > group.Bounds.Right - ContentPadding.Right);
                    left = cell.Bounds.Right + 1;
                }
                group.SetScrollRegions(left - 1 > group.Bounds.Right - ContentPadding.Right);
            }
        }
        Invalidate();
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        if (IsHandleCreated)
        {
            RecalcLayout();
        }
    }

    /// <summary>
    /// Paints the background, each group and cell through the renderer, then each visible item.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Renderer.Visit(new RenderElement(this, e.Graphics, ClientRectangle));
        foreach (HostComponent group in Items)
        {
            Renderer.Visit(new PanelElement(this, e.Graphics, group.Bounds, group));
            foreach (Alignment cell in group.Items)
            {
                Renderer.Visit(new LineElement(this, e.Graphics, cell.Bounds, cell, null));
                foreach (HoverTip item in cell.Items)
                {
                    if (item.Visible)
                    {
                        item.DrawTip(this, new ItemPaintArgs(item.Bounds, e.Graphics, item.Mode));
                    }
                }
            }
        }
    }
}
