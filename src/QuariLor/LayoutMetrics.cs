using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuariLor
{
    /// <summary>
    /// Holds fixed pixel sizes only. The constructor adds nothing beyond ImageEffects2.
    /// </summary>
    internal sealed class LayoutMetrics : ImageEffects2
    {
        public LayoutMetrics()
        {
        }

        private Size spacing = new Size(5, 3);

        private Size itemSize = new Size(7, 7);

        /// <summary>
        /// The outline of bounds with its corners rounded by radius; 0 or less gives a plain rectangle.
        /// </summary>
        internal static GraphicsPath cxa(Rectangle bounds, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            if (radius <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }
            int diameter = radius * 2;
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
