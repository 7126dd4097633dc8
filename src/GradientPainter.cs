/*
 * Fills a rectangle with a linear gradient through a GDI+ brush that is built for each call and
 * disposed afterwards. Both overloads skip the fill when the rectangle has no area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
///     Gradient fill extensions for the GDI+ Rectangle and RectangleF structs.
/// </summary>
internal static class GradientPainter
{
    #region Methods (2) 

    // Public Methods (2) 

    /// <summary>
    ///     Rectangle struct extension.
    /// </summary>
    public static void FillGradient(this Rectangle gdiRectangle, Color startColor, Color endColor,
        LinearGradientMode mode, Graphics graphics, Blend blend)
    {
        // Rectangles with zero or negative width or height draw nothing, and no brush is built for
        // them, because the LinearGradientBrush constructor rejects a rectangle without area.
        if (gdiRectangle.Width > 0 && gdiRectangle.Height > 0)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(gdiRectangle, startColor, endColor, mode))
            {
                // A null blend keeps the brush's default linear falloff from the start colour to
                // the end colour.
                if (blend != null)
                {
                    brush.Blend = blend;
                }

                graphics.FillRectangle(brush, gdiRectangle);
            }
        }
    }

    /// <summary>
    ///     RectangleF struct extension.
    /// </summary>
    public static void FillGradient(this RectangleF gdiRectangle, Color startColor, Color endColor,
        LinearGradientMode mode, Graphics graphics)
    {
        if (gdiRectangle.Width > 0 && gdiRectangle.Height > 0)
        {
            using (LinearGradientBrush brush =
                new LinearGradientBrush(gdiRectangle, startColor, endColor, mode))
            {
                graphics.FillRectangle(brush, gdiRectangle);
            }
        }
    }

    #endregion Methods 
}
