/*
 * An owner-drawn tooltip that lays out a title, an optional image and the tip text when it pops
 * up, then paints those areas when it draws. OnPopup runs before OnDraw for each showing. It lets
 * BeforePopup cancel the tip, then either measures every area itself or only widens the size
 * WinForms proposed. The title, image and text rectangles it stores are the state OnDraw reads; an
 * area with zero width or height is not painted. Both handlers log any exception to Trace and
 * rethrow it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class TitledToolTip : ToolTip
{
    // Fields
    private Font textFont = new Font(Resources2.GetString(-1235596207), 8f);
    private Padding contentPadding = new Padding(5, 5, 5, 5);
    private Rectangle imageBounds = new Rectangle();
    private Rectangle titleBounds = new Rectangle();
    private Rectangle textBounds = new Rectangle();
    private Rectangle spareBounds = new Rectangle();
    private Size defaultTipSize = new Size(200, 60);
    private int imageWidth = 15;
    /// <summary>
    /// When true, OnPopup keeps the size WinForms measured and only widens it; when false, it
    /// computes every area itself.
    /// </summary>
    private bool useStandardLayout = true;

    // Methods
    public TitledToolTip(IPopupHost host)
    {
        try
        {
            this.owner = host;
            // The Draw event is raised only when OwnerDraw is true, so OnDraw depends on this
            // setting.
            this.OwnerDraw = true;
            this.IsBalloon = false;
            this.Popup += new PopupEventHandler(this.OnPopup);
            this.Draw += new DrawToolTipEventHandler(this.OnDraw);
        }
        catch (Exception exception)
        {
            Trace.TraceError(Resources2.GetString(-1235584035) + exception.ToString());
            // A bare throw keeps the original stack trace after the error is logged.
            throw;
        }
    }

    private void OnDraw(object sender, DrawToolTipEventArgs e)
    {
        try
        {
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            string text = GetToolTip(e.AssociatedControl);
            // One label painter is reused for every area. Its bounds, text and font are changed
            // before each Visit call.
            LabelElement painter = new LabelElement(GetAnchor(), e.Graphics, e.Bounds, text);
            painter.TextColor(Color.Black);
            painter.Font(this.textFont);
            GetAnchor().Renderer.Enter(painter);
            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.None;
            painter.TextFormat(format);
            if (this.imageBounds.Width > 0)
            {
                if (this.imageBounds.Height > 0)
                {
                    // The image is drawn straight into the rectangle OnPopup computed, so it
                    // stretches to that size.
                    e.Graphics.DrawImage(this.TipImage, this.imageBounds);
                }
            }
            if (this.textBounds.Width > 0)
            {
                if (this.textBounds.Height > 0)
                {
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Near;
                    painter.Bounds(this.textBounds);
                    painter.Text(text);
                    GetAnchor().Renderer.Visit(painter);
                }
            }
            if (this.titleBounds.Width > 0)
            {
                if (this.titleBounds.Height > 0)
                {
                    // The bold title font is made and disposed on each draw. The painter's font is
                    // switched only after the text area is drawn, so body text stays regular.
                    Font titleFont = new Font(this.textFont, FontStyle.Bold);
                    painter.Bounds(this.titleBounds);
                    painter.Text(GetTitleText());
                    painter.Font(titleFont);
                    GetAnchor().Renderer.Visit(painter);
                    titleFont.Dispose();
                }
            }
            format.Dispose();
        }
        catch (Exception exception)
        {
            Trace.TraceError(Resources2.GetString(-1235584908) + exception.ToString());
            throw;
        }
        return;
    }

    private void OnPopup(object sender, PopupEventArgs e)
    {
        Graphics graphics = default;
        int left = default;
        int top = default;
        Font titleFont = default;
        SizeF measured = default;
        Size size = default;
        // The BeforePopup handler runs first, and if it cancels the popup, all layout is skipped.
        if (this.BeforePopup != null)
        {
            this.BeforePopup(sender, e);
            if (e.Cancel)
            {
                return;
            }
        }
        try
        {
            // When UseCustomSize is false, e.ToolTipSize is left as WinForms measured it.
            if (this.UseCustomSize())
            {
                if (!this.useStandardLayout)
                {
                    graphics = e.AssociatedControl.CreateGraphics();
                    left = this.contentPadding.Left;
                    top = this.contentPadding.Top;
                    // Title and image areas start empty, so a tip without them keeps none from an
                    // earlier popup.
                    this.titleBounds = Rectangle.Empty;
                    this.imageBounds = Rectangle.Empty;
                    if (!string.IsNullOrEmpty(ToolTipTitle))
                    {
                        titleFont = new Font(this.textFont, FontStyle.Bold);
                        measured = graphics.MeasureString(ToolTipTitle, titleFont, 200);
                        size = measured.ToSize();
                        // The title is wrapped at 200 pixels and its area is never narrower than
                        // 200. For example, a measured width of 150 becomes 155, then 200.
                        size.Width = Math.Max(size.Width + 5, 200);
                        this.titleBounds = new Rectangle(left, top, size.Width, size.Height);
                        // The image and text start 5 pixels below the title, or at the top padding
                        // when there is no title.
                        top = this.titleBounds.Bottom + 5;
                        titleFont.Dispose();
                    }
                    if (this.TipImage != null)
                    {
                        // The rectangle is 2 pixels larger than the image; the text then starts 10
                        // pixels right of it.
                        this.imageBounds = new Rectangle(left, top, this.TipImage.Width + 2, this.TipImage.Height + 2);
                        left = this.imageBounds.Right + 10;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(ToolTipTitle))
                        {
                            // With a title but no image, the text is indented 15 pixels under the
                            // title.
                            left += 15;
                        }
                    }
                    size = graphics.MeasureString(GetToolTip(e.AssociatedControl), this.textFont, 200).ToSize();
                    size.Width += 4;
                    this.textBounds = Rectangle.FromLTRB(left, top, size.Width + left, top + size.Height);
                    left = this.textBounds.Right;
                    // Empty rectangles have Right and Bottom of 0, so missing areas drop out of
                    // the Max. Example: no title or image, text measured 120x30: width 124,
                    // textBounds spans 5..129 by 5..35, and the tip becomes 134x40.
                    Size tipSize = new Size(Math.Max(this.textBounds.Right, this.titleBounds.Right) + this.contentPadding.Right, Math.Max(this.textBounds.Bottom, this.imageBounds.Bottom) + this.contentPadding.Bottom);
                    e.ToolTipSize = tipSize;
                    graphics.Dispose();
                }
                else
                {
                    Size tipSize = e.ToolTipSize;
                    Control control = e.AssociatedControl;
                    Image image = control.Tag as Image;
                    if (image != null)
                    {
                        // The image is treated as a square as tall as the tip. For a 100x20 tip
                        // with an image and left padding 5, the width becomes 100+20+5 = 125.
                        this.imageWidth = tipSize.Height;
                        tipSize.Width += this.imageWidth + this.contentPadding.Left;
                    }
                    else
                    {
                        tipSize.Width += this.contentPadding.Left;
                    }
                    e.ToolTipSize = tipSize;
                }
            }
        }
        catch (Exception exception)
        {
            Trace.TraceError(Resources2.GetString(-1235585014) + exception.ToString());
            throw;
        }
    }
}
