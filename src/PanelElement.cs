using System.Drawing;

internal sealed class PanelElement : RenderElement
{
    HostComponent group;

    public PanelElement(Anchor anchor, Graphics graphics, Rectangle bounds, HostComponent group)
        : base(anchor, graphics, bounds)
    {
        // The group is set through the setter, so it can be replaced later. It is not null-checked.
        Group(group);
    }

    public HostComponent Group()
    {
        return group;
    }

    public void Group(HostComponent value)
    {
        group = value;
    }
}
