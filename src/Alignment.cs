using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A cell of a group: its items sit left to right inside it. A collapsed cell lies past the edge of
/// its group, and the mouse reaches its items only on a drop-down panel.
/// </summary>
internal sealed class Alignment : Component
{
    private readonly DataSource items = new DataSource();
    private Rectangle bounds;
    private bool hovered;
    private bool pressed;
    private bool collapsed;

    public Alignment()
    {
        items.SetGroup(this);
    }

    public event MouseEventHandler MouseEnter;
    public event MouseEventHandler MouseLeave;
    public event MouseEventHandler MouseMove;
    public event MouseEventHandler MouseDown;
    public event MouseEventHandler MouseUp;
    public event MouseEventHandler Click;
    public event MouseEventHandler DoubleClick;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public DataSource Items
    {
        get { return items; }
    }

    [Browsable(false)]
    public Rectangle Bounds
    {
        get { return bounds; }
    }

    public string Text { get; set; }

    public int Index { get; set; }

    public bool IsDefault { get; set; }

    public bool IsSelected { get; set; }

    internal void SetBounds(Rectangle value)
    {
        bounds = value;
    }

    internal void SetOwner(Anchor owner, HostComponent group)
    {
        items.SetRenderer(owner);
        items.SetPanel(group);
    }

    internal void SetHovered(bool value)
    {
        hovered = value;
    }

    internal void SetPressed(bool value)
    {
        pressed = value;
    }

    internal bool Collapsed
    {
        get { return collapsed; }
    }

    internal void SetCollapsed(bool value)
    {
        collapsed = value;
    }

    internal void OnMouseEnter(MouseEventArgs e)
    {
        MouseEnter?.Invoke(this, e);
    }

    internal void OnMouseLeave(MouseEventArgs e)
    {
        MouseLeave?.Invoke(this, e);
    }

    internal void OnMouseMove(MouseEventArgs e)
    {
        MouseMove?.Invoke(this, e);
    }

    internal void OnMouseDown(MouseEventArgs e)
    {
        MouseDown?.Invoke(this, e);
    }

    internal void OnMouseUp(MouseEventArgs e)
    {
        MouseUp?.Invoke(this, e);
    }

    internal void OnClick(MouseEventArgs e)
    {
        Click?.Invoke(this, e);
    }

    internal void OnDoubleClick(MouseEventArgs e)
    {
        DoubleClick?.Invoke(this, e);
    }
}
