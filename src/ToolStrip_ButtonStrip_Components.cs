using System;
using System.ComponentModel;
using System.Drawing;

#region GraphicsEventArgs
/// <summary>
/// Event data carrying a graphics surface and the panel to paint.
/// </summary>
internal sealed class GraphicsEventArgs : EventArgs
{
    #region Fields
    private Graphics _graphics;
    private ItemPanel _paintData;
    #endregion

    #region Identity
    public GraphicsEventArgs(Graphics graphics, ItemPanel paintData)
    {
        SetGraphics(graphics);
        SetPaintData(paintData);
    }
    #endregion

    #region Graphics
    public Graphics GetGraphics() => _graphics;

    public void SetGraphics(Graphics value) => _graphics = value;
    #endregion

    #region PaintData
    public ItemPanel GetPaintData() => _paintData;

    public void SetPaintData(ItemPanel value) => _paintData = value;
    #endregion
}
#endregion

#region SizedRenderEventArgs
/// <summary>
/// Handled event data carrying a graphics surface, the item mode and a size to fill in.
/// </summary>
internal sealed class SizedRenderEventArgs : HandledEventArgs
{
    #region Fields
    private ItemMode _item;
    private Graphics _graphics;
    private Size _size;
    #endregion

    #region Identity
    /// <summary>
    /// The size starts as Size.Empty; handlers are expected to set it through SetRenderSize.
    /// </summary>
    internal SizedRenderEventArgs(Graphics graphics, ItemMode item)
    {
        _graphics = graphics;
        _item = item;
    }
    #endregion

    public ItemMode GetRenderItem() => _item;

    public Graphics GetRenderGraphics() => _graphics;

    public Size GetRenderSize() => _size;

    public void SetRenderSize(Size value) => _size = value;
}
#endregion
