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
    private ItemPanel _panel;
    #endregion

    #region Identity
    public GraphicsEventArgs(Graphics graphics, ItemPanel panel)
    {
        SetGraphics(graphics);
        SetPanel(panel);
    }
    #endregion

    #region Graphics
    public Graphics GetGraphics() => _graphics;

    public void SetGraphics(Graphics value) => _graphics = value;
    #endregion

    #region Panel
    public ItemPanel GetPanel() => _panel;

    public void SetPanel(ItemPanel value) => _panel = value;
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
    private ItemMode _mode;
    private Graphics _graphics;
    private Size _size;
    #endregion

    #region Identity
    /// <summary>
    /// The size starts as Size.Empty; handlers are expected to set it through SetRenderSize.
    /// </summary>
    internal SizedRenderEventArgs(Graphics graphics, ItemMode mode)
    {
        _graphics = graphics;
        _mode = mode;
    }
    #endregion

    public ItemMode GetRenderMode() => _mode;

    public Graphics GetRenderGraphics() => _graphics;

    public Size GetRenderSize() => _size;

    public void SetRenderSize(Size value) => _size = value;
}
#endregion
