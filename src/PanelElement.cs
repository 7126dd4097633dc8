using System.Drawing;

internal sealed class PanelElement : RenderElement
{
    HostComponent renderer;

    public PanelElement(Anchor anchor, Graphics graph, Rectangle rect, HostComponent host)
        : base(anchor, graph, rect)
    {
        // The host is set through the setter, so it can be replaced later. It is not null-checked.
        Renderer(host);
    }

    public HostComponent Renderer()
    {
        PanelElement element = this;

        return element.renderer;
    }

    public void Renderer(HostComponent value)
    {
        renderer = value;
    }
}
