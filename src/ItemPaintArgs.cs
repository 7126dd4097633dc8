using System;
using System.Drawing;

/// <summary>
/// Paint data for one item: where it is drawn, on what, and in which size mode.
/// </summary>
internal sealed class ItemPaintArgs : EventArgs
{
    private Rectangle clipRectangle;
    private Graphics graphics;
    private ItemMode mode;

    public ItemPaintArgs(Rectangle clip, Graphics graphics, ItemMode mode)
    {
        clipRectangle = clip;
        this.graphics = graphics;
        this.mode = mode;
    }

    public Graphics GetGraphics()
    {
        return graphics;
    }

    public Rectangle GetClipRectangle()
    {
        return clipRectangle;
    }

    public ItemMode GetMode()
    {
        return mode;
    }
}
