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

    internal void cwg(bool value)
    {
        hovered = value;
    }

    internal void cwj(bool value)
    {
        pressed = value;
    }

    internal bool dvb
    {
        get { return collapsed; }
    }

    internal void SetCollapsed(bool value)
    {
        collapsed = value;
    }

    internal void __neceae428c1fa30735bc1b807(MouseEventArgs e)
    {
        MouseEnter?.Invoke(this, e);
    }

    internal void __n391c9c6b026ef09407d00903(MouseEventArgs e)
    {
        MouseLeave?.Invoke(this, e);
    }

    internal void __ne2871cac033f02e60ad1cb9d(MouseEventArgs e)
    {
        MouseMove?.Invoke(this, e);
    }

    internal void __n1bd50cf3887bb2dc3fe19e52(MouseEventArgs e)
    {
        MouseDown?.Invoke(this, e);
    }

    internal void __n08f9e900157a088e059ab1c5(MouseEventArgs e)
    {
        MouseUp?.Invoke(this, e);
    }

    internal void __ne22313ea56a9224b126dddf9(MouseEventArgs e)
    {
        Click?.Invoke(this, e);
    }

    internal void __nc1c5e0b030fd38562bc3c2e2(MouseEventArgs e)
    {
        DoubleClick?.Invoke(this, e);
    }
}
