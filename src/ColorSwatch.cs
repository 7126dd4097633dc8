/*
 * Holds one color and paints it as a strip along the bottom of the item's image when the tip is
 * drawn, using one strip height for large mode and another for small mode. SetColor stores the
 * color, calls Notify, then raises the changed event. Handlers are added and removed without locks
 * through compare-and-swap loops. Transparent is painted as white with a gray outline so it stays
 * visible.
 */
using System;
using System.Threading;

using System.Drawing;

using System.ComponentModel;
using System.Drawing.Drawing2D;

internal sealed class ColorSwatch : BindableComponent
{
    public ColorSwatch()
    {
        // Transparent is the starting color, so until SetColor runs DrawTip paints a white strip
        // with an outline.
        swatchColor = Color.Transparent;
        largeHeight = 8;
        smallHeight = 4;
    }

    public void SubscribeChanged(EventHandler handler)
    {
        EventHandler current = changed;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler combined = (EventHandler) Delegate.Combine(previous, handler);
            // CompareExchange stores the new list only if the field still holds previous; if
            // another thread changed it first, the returned value differs and the loop retries on
            // that newer list, so no concurrent add is lost.
            current = Interlocked.CompareExchange(ref changed, combined, previous);
        }
        while (current != previous);
    }

    public void UnsubscribeChanged(EventHandler handler)
    {
        EventHandler current = changed;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler remaining = (EventHandler) Delegate.Remove(previous, handler);
            // Same retry loop as the subscribe path; removing a handler that is not in the list
            // leaves the list unchanged.
            current = Interlocked.CompareExchange(ref changed, remaining, previous);
        }
        while (current != previous);
    }

    [Description("Height of the color preview on the large image")]
    [DefaultValue(8)]
    public int LargeHeight
    {
        get
        {
            return largeHeight;
        }
        set
        {
            largeHeight = value;
        }
    }

    [Description("Height of the color preview on the small image")]
    [DefaultValue(4)]
    public int SmallHeight
    {
        get
        {
            return smallHeight;
        }
        set
        {
            smallHeight = value;
        }
    }

    public Color GetColor()
    {
        return swatchColor;
    }

    public void SetColor(Color color)
    {
        swatchColor = color;
        Notify();
        RaiseChanged(EventArgs.Empty);
    }

    private Image CreatePreviewImage(Color c)
    {
        // The fill covers pixels 0 to 14 and the outline reaches pixel 15, so the border sits on
        // the last row and column. The caller owns the returned bitmap and must dispose it.
        Bitmap bitmap = new Bitmap(16, 16);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            using (SolidBrush solidBrush = new SolidBrush(c))
            {
                graphics.FillRectangle(solidBrush, new Rectangle(0, 0, 15, 15));
            }
            graphics.DrawRectangle(Pens.DimGray, new Rectangle(0, 0, 15, 15));
        }
        return bitmap;
    }

    /// <summary>
    /// Reads the field once, so a handler removed on another thread between the check and the call
    /// can not leave it null.
    /// </summary>
    protected void RaiseChanged(EventArgs e)
    {
        changed?.Invoke(this, e);
    }

    public override void DrawTip(object source, ItemPaintArgs e)
    {
        base.DrawTip(source, e);
        // For example, in large mode with the default 8 and an image bottom of 32, the strip runs
        // from y 24 to 32 across the full image width.
        int stripHeight = (e.GetMode() == ItemMode.Large) ? LargeHeight : SmallHeight;
        var rect = Rectangle.FromLTRB(ImageBounds.Left, ImageBounds.Bottom - stripHeight, ImageBounds.Right, ImageBounds.Bottom);
        // The Graphics comes from the caller, so its smoothing mode is saved here and put back at
        // the end.
        var smoothingMode = e.GetGraphics().SmoothingMode;
        e.GetGraphics().SmoothingMode = SmoothingMode.None;
        Color color = GetColor();
        Color fillColor = color.Equals(Color.Transparent) ? Color.White : GetColor();
        using (SolidBrush solidBrush = new SolidBrush(fillColor))
        {
            e.GetGraphics().FillRectangle(solidBrush, rect);
        }
        color = GetColor();
        if (color.Equals(Color.Transparent))
        {
            e.GetGraphics().DrawRectangle(Pens.DimGray, rect);
        }
        e.GetGraphics().SmoothingMode = smoothingMode;
    }

    private Color swatchColor;

    private int largeHeight;

    private int smallHeight;

    private EventHandler changed;
}
