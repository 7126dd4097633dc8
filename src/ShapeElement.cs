using System.Drawing;

/// <summary>
/// Paint data for an item's text: the text, the area it is drawn in and its format.
/// </summary>
internal sealed class ShapeElement : GridElement
{
    private Rectangle textBounds;
    private string text;
    private StringFormat format;

    public ShapeElement(Anchor owner, Graphics graphics, Rectangle bounds, HoverTip item, Rectangle textBounds, string text, StringFormat format)
        : base(owner, graphics, bounds, item)
    {
        this.textBounds = textBounds;
        this.text = text;
        this.format = format;
    }

    public Rectangle TextBounds()
    {
        return textBounds;
    }

    public string Text()
    {
        return text;
    }

    public StringFormat Format()
    {
        return format;
    }
}

/// <summary>
/// Paint data for a switch part of an item.
/// </summary>
internal sealed class SwitchElement : RenderElement
{
    public SwitchElement(Anchor owner, Graphics graphics, Rectangle bounds)
        : base(owner, graphics, bounds)
    {
    }
}

/// <summary>
/// Paint data for an image part of an item.
/// </summary>
internal sealed class ImageElement : RenderElement
{
    public ImageElement(Anchor owner, Graphics graphics, Rectangle bounds)
        : base(owner, graphics, bounds)
    {
    }
}
