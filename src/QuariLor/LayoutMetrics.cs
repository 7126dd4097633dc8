using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QuariLor
{
    /// <summary>
    /// The default renderer: paints items, the tooltip, the drop-down panel and the toolbar from the
    /// elements it is handed, in system colours. The constructor adds nothing beyond ImageEffects2.
    /// </summary>
    internal sealed class LayoutMetrics : ImageEffects2
    {
        public LayoutMetrics()
        {
        }

        private Size spacing = new Size(5, 3);

        private Size itemSize = new Size(7, 7);

        private readonly BrushFactory brushes = new BrushFactory();

        /// <summary>
        /// An item's text in its text bounds, in the owner's font and fore colour.
        /// </summary>
        public override void Visit(ShapeElement element)
        {
            element.Graphics().DrawString(element.Text(), element.Owner().Font, brushes.GetBrush(element.Owner().ForeColor), element.TextBounds(), element.Format());
        }

        /// <summary>
        /// An item's background: a hot fill and frame while the pointer is over it, a darker one
        /// while it is pressed, nothing otherwise.
        /// </summary>
        public override void Visit(GridElement element)
        {
            DrawState(element.Graphics(), element.Bounds(), element.Item().GetHovered(), element.Item().GetPressed());
        }

        /// <summary>
        /// The tooltip's background and frame.
        /// </summary>
        public override void Enter(LabelElement element)
        {
            FillFramed(element.Graphics(), element.Bounds(), SystemColors.Info, SystemColors.ControlDark);
        }

        /// <summary>
        /// The tooltip's title or text.
        /// </summary>
        public override void Visit(LabelElement element)
        {
            element.Graphics().DrawString(element.Text(), element.Font(), brushes.GetBrush(element.TextColor()), element.Bounds(), element.TextFormat());
        }

        /// <summary>
        /// The drop-down panel's background, frame and resize grip.
        /// </summary>
        public override void Visit(PaintContext context)
        {
            Graphics graphics = context.Graphics();
            FillFramed(graphics, context.ClipRectangle(), SystemColors.Menu, SystemColors.ControlDark);
            Rectangle grip = ((ItemPanel)context.OwnerControl()).GetGripBounds();
            for (int row = 1; row <= 3 && !grip.IsEmpty; row++)
            {
                for (int column = 1; column <= row; column++)
                {
                    graphics.FillRectangle(brushes.GetBrush(SystemColors.ControlDark), grip.Right - 4 * column, grip.Bottom - 4 * (row - column + 1), 2, 2);
                }
            }
        }

        /// <summary>
        /// The drop-down panel's scroll bar: the column, the up and down buttons and the thumb.
        /// </summary>
        public override void Visit(Graphics graphics, Control control, Anchor anchor)
        {
            ItemPanel panel = (ItemPanel)control;
            graphics.FillRectangle(brushes.GetBrush(SystemColors.ScrollBar), panel.ScrollArea);
            DrawState(graphics, panel.UpButtonBounds, panel.IsUpButtonHovered, panel.IsScrollingDown);
            DrawArrow(graphics, panel.UpButtonBounds, -1, panel.CanScrollUp);
            DrawState(graphics, panel.DownButtonBounds, panel.IsDownButtonHovered, panel.IsScrollingUp);
            DrawArrow(graphics, panel.DownButtonBounds, 1, panel.CanScrollDown);
            graphics.FillRectangle(brushes.GetBrush(SystemColors.ControlDark), panel.ThumbBounds);
            DrawState(graphics, panel.ThumbBounds, panel.IsThumbHovered, panel.IsDraggingThumb);
        }

        /// <summary>
        /// The toolbar's background and frame.
        /// </summary>
        public override void Leave(RenderElement element)
        {
            FillFramed(element.Graphics(), element.Bounds(), SystemColors.ControlLight, SystemColors.ControlDark);
        }

        /// <summary>
        /// A group's scroll regions, while its cells are wider than it.
        /// </summary>
        public override void Visit(PanelElement element)
        {
            HostComponent group = element.Group();
            if (group.LeftScrollVisible)
            {
                element.Graphics().FillRectangle(brushes.GetBrush(SystemColors.ControlDark), group.LeftScrollBounds);
            }
            if (group.RightScrollVisible)
            {
                element.Graphics().FillRectangle(brushes.GetBrush(SystemColors.ControlDark), group.RightScrollBounds);
            }
        }

        private void DrawState(Graphics graphics, Rectangle bounds, bool hovered, bool pressed)
        {
            if (pressed || hovered)
            {
                FillFramed(graphics, bounds, pressed ? SystemColors.ControlDark : SystemColors.ControlLightLight, pressed ? SystemColors.ControlDarkDark : SystemColors.Highlight);
            }
        }

        private void FillFramed(Graphics graphics, Rectangle bounds, Color fill, Color frame)
        {
            graphics.FillRectangle(brushes.GetBrush(fill), bounds);
            graphics.DrawRectangle(brushes.GetPen(frame, 1), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
        }

        /// <summary>
        /// A small triangle in the middle of bounds, pointing up (direction -1) or down (1); grey
        /// when the button can not scroll.
        /// </summary>
        private void DrawArrow(Graphics graphics, Rectangle bounds, int direction, bool enabled)
        {
            Point centre = new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
            graphics.FillPolygon(brushes.GetBrush(enabled ? SystemColors.ControlText : SystemColors.GrayText), new Point[]
            {
                new Point(centre.X - 3, centre.Y - 2 * direction),
                new Point(centre.X + 4, centre.Y - 2 * direction),
                new Point(centre.X, centre.Y + 2 * direction)
            });
        }

        /// <summary>
        /// The outline of bounds with its corners rounded by radius; 0 or less gives a plain rectangle.
        /// </summary>
        internal static GraphicsPath CreateRoundedRectangle(Rectangle bounds, int radius)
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
