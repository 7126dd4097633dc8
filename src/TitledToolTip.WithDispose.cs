/*
 * A ToolTip subclass that draws its own tips, each with a bold title, an optional image and the
 * tip text. OnPopup runs first for each tip. It either lays out the title, image and text
 * rectangles or only widens the standard size. OnDraw then paints the background and text through
 * the context's renderer into those rectangles. The font and the two event subscriptions belong to
 * the instance and are released in Dispose. Every handler logs a failure with Trace and rethrows
 * it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

internal sealed partial class TitledToolTip : ToolTip
  {
    /// <summary>
    /// Owned by this instance and disposed in Dispose. The title uses a bold copy that is made and
    /// disposed on each layout and draw.
    /// </summary>
    private Font font = new Font(Resources2.GetString(1723568974), 8f);
    private Padding padding = new Padding(5, 5, 5, 5);
    /// <summary>
    /// These rectangles are in tooltip client coordinates. OnPopup's custom layout sets them and
    /// OnDraw reads them. An area with zero width or height is not drawn.
    /// </summary>
    private Rectangle imageBounds = new Rectangle();
    private Rectangle titleBounds = new Rectangle();
    private Rectangle textBounds = new Rectangle();
    private Rectangle extraBounds = new Rectangle();
    private Size maxSize = new Size(200, 60);
    private int imageSize = 15;
    private bool useStandardLayout = true;

    /// <summary>
    /// Subscribing to Popup and Draw links the two steps: Popup sizes the tip and Draw paints it at
    /// that size.
    /// </summary>
    public TitledToolTip(ToolTipContext context)
    {
      try
      {
        this.context = context;
        this.ApplyOwnerDraw(true);
        this.ApplyBalloon(false);
        this.Popup += new PopupEventHandler(this.OnPopup);
        this.Draw += new DrawToolTipEventHandler(this.OnDraw);
      }
      catch (Exception ex)
      {
        Trace.TraceError(Resources2.GetString(1723575512) + ex.ToString());
        throw;
      }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        try
        {
          // The font and handlers are released only on an explicit dispose. The finally makes sure
          // base.Dispose still runs if releasing them throws.
          if (disposing)
          {
            if (this.font != null)
              this.font.Dispose();
            // Removing through a new delegate works, because delegates compare equal by target and
            // method.
            this.Popup -= new PopupEventHandler(this.OnPopup);
            this.Draw -= new DrawToolTipEventHandler(this.OnDraw);
          }
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      catch (Exception ex)
      {
        Trace.TraceError(Resources2.GetString(1723575446) + ex.ToString());
        throw;
      }
    }

    private void OnDraw(object sender, DrawToolTipEventArgs e)
    {
      try
      {
        e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
        string toolTip = this.GetToolTip(e.AssociatedControl);
        // The canvas carries the graphics, the bounds and the current text, font and format to the
        // renderer. It is reused for each part, and each part resets the fields it needs.
        TooltipCanvas canvas = new TooltipCanvas(this.GetContext(), e.Graphics, e.Bounds, toolTip);
        canvas.Set(Color.Black);
        canvas.Set(this.font);
        this.GetContext().GetRenderer().DrawBackground(canvas);
        StringFormat stringFormat = new StringFormat();
        stringFormat.Trimming = StringTrimming.None;
        canvas.Set(stringFormat);
        // Each part is drawn only when its rectangle has positive width and height, so parts that
        // OnPopup left empty are skipped.
        if (this.imageBounds.Width > 0 && this.imageBounds.Height > 0)
          e.Graphics.DrawImage(this.image, this.imageBounds);
        if (this.textBounds.Width > 0 && this.textBounds.Height > 0)
        {
          stringFormat.Alignment = StringAlignment.Near;
          stringFormat.LineAlignment = StringAlignment.Near;
          canvas.SetBounds(this.textBounds);
          canvas.Set(toolTip);
          this.GetContext().GetRenderer().DrawText(canvas);
        }
        if (this.titleBounds.Width > 0 && this.titleBounds.Height > 0)
        {
          Font font = new Font(this.font, FontStyle.Bold);
          canvas.SetBounds(this.titleBounds);
          canvas.Set(this.GetTitle());
          canvas.Set(font);
          this.GetContext().GetRenderer().DrawText(canvas);
          font.Dispose();
        }
        stringFormat.Dispose();
      }
      catch (Exception ex)
      {
        Trace.TraceError(Resources2.GetString(1723575459) + ex.ToString());
        throw;
      }
    }

    private void OnPopup(object sender, PopupEventArgs e)
    {
      // A beforePopup handler runs before any layout. If it cancels, the tip is neither resized
      // nor laid out.
      if (this.beforePopup != null)
      {
        this.beforePopup(sender, e);
        if (e.Cancel)
          return;
      }
      try
      {
        if (this.IsCustomDrawn())
        {
          if (!this.useStandardLayout)
          {
            // This Graphics is used only for measuring and is disposed once the size is set.
            Graphics graphics = e.AssociatedControl.CreateGraphics();
            int left = this.padding.Left;
            int top = this.padding.Top;
            // Title and image areas start empty, so a tip without them keeps none from an earlier
            // popup.
            this.titleBounds = Rectangle.Empty;
            this.imageBounds = Rectangle.Empty;
            if (!string.IsNullOrEmpty(this.ToolTipTitle))
            {
              Font font = new Font(this.font, FontStyle.Bold);
              SizeF sizeF = graphics.MeasureString(this.ToolTipTitle, font, 200);
              Size size = sizeF.ToSize();
              // Titles wrap at 200 pixels, and the area is always at least 200 wide. For example,
              // a title measured at 120×14 gets (5,5,200,14), so the next row starts at top 24.
              size.Width = Math.Max(size.Width + 5, 200);
              this.titleBounds = new Rectangle(left, top, size.Width, size.Height);
              top = this.titleBounds.Bottom + 5;
              font.Dispose();
            }
            if (this.image != null)
            {
              this.imageBounds = new Rectangle(left, top, this.image.Width + 2, this.image.Height + 2);
              // Continuing the example, a 16×16 image gives (5,24,18,18), and the text then starts
              // at left 33.
              left = this.imageBounds.Right + 10;
            }
            else if (!string.IsNullOrEmpty(this.ToolTipTitle))
              left += 15;
            Size textSize = graphics.MeasureString(this.GetToolTip(e.AssociatedControl), this.font, 200).ToSize();
            this.textBounds = Rectangle.FromLTRB(left, top, textSize.Width + left + 4, top + textSize.Height);
            left = this.textBounds.Right;
            // With text measured at 150×28, textBounds is (33,24)–(187,52). The size is then
            // max(187,205)+5 by max(52,42)+5, which is 210×57.
            e.ToolTipSize = new Size(Math.Max(this.textBounds.Right, this.titleBounds.Right) + this.padding.Right, Math.Max(this.textBounds.Bottom, this.imageBounds.Bottom) + this.padding.Bottom);
            graphics.Dispose();
          }
          else
          {
            Size toolTipSize = e.ToolTipSize;
            Control associatedControl = e.AssociatedControl;
            Image image = associatedControl.Tag as Image;
            if (image != null)
            {
              // If the control's Tag holds an image, the tip is widened by its own height plus
              // left padding. For example, 100×20 becomes 125×20. Otherwise only the padding is
              // added.
              this.imageSize = toolTipSize.Height;
              toolTipSize.Width += this.imageSize + this.padding.Left;
            }
            else
              toolTipSize.Width += this.padding.Left;
            e.ToolTipSize = toolTipSize;
          }
        }
      }
      catch (Exception ex)
      {
        Trace.TraceError(Resources2.GetString(1723576173) + ex.ToString());
        throw;
      }
    }
  }
