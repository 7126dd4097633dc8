/*
 * An owner-drawn tooltip that can lay out a bold title, an optional image and wrapped text itself,
 * then paint them through the host's renderer. The constructor hooks the Popup and Draw events:
 * Popup sizes the tip and stores the title, image and text rectangles in fields, and Draw later
 * paints into those same rectangles. Handlers added with AddPopup run first on each popup and can
 * cancel it before any sizing happens. The custom layout applies only when OwnerDraw is set and
 * SetUseStandardSize(false) has been called; otherwise the base size is only widened.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

internal sealed partial class BubbleToolTip : ToolTip
{
   // Fields
   private Font font = new Font(Resources2.GetString(-1530136950), 8f);
   private Padding padding = new Padding(5, 5, 5, 5);
   private Rectangle imageBounds = new Rectangle();
   private Rectangle titleBounds = new Rectangle();
   private Rectangle textBounds = new Rectangle();
   private Rectangle spareBounds = new Rectangle();
   private Size maxSize = new Size(200, 60);
   private int imageWidth = 15;
   /// <summary>
   /// Starts true, so the measured layout in OnPopup stays off until SetUseStandardSize(false) is
   /// called.
   /// </summary>
   private bool useStandardSize = true;

   // Methods
   public BubbleToolTip(IPopupHost host)
   {
       try
       {
           // The owner's Owner supplies the renderer that OnDraw paints through.
           owner = host;
           OwnerDraw = true;
           IsBalloon = false;
           Popup += new PopupEventHandler(OnPopup);
           Draw += new DrawToolTipEventHandler(OnDraw);
       }
       catch (Exception exception)
       {
           Trace.TraceError(Resources2.GetString(-1530150595) + exception.ToString());
           // Rethrows with the original stack after tracing the failure.
           throw;
       }
   }

   protected override void Dispose(bool disposing)
   {
       try
       {
           try
           {
               if (disposing)
               {
                   if (font != null)
                   {
                       font.Dispose();
                   }
                   // A new delegate for the same instance method compares equal to the subscribed
                   // one, so this detaches the handler.
                   Popup -= new PopupEventHandler(OnPopup);
                   Draw -= new DrawToolTipEventHandler(OnDraw);
               }
           }
           finally
           {
               // In finally, so base cleanup still runs if font disposal throws.
               base.Dispose(disposing);
           }
       }
       catch (Exception exception)
       {
           Trace.TraceError(Resources2.GetString(-1530150541) + exception.ToString());
           throw;
       }
   }

   private void OnDraw(object sender, DrawToolTipEventArgs e)
   {
       try
       {
           e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
           string text = GetToolTip(e.AssociatedControl);
           LabelElement painter = new LabelElement(GetOwner().Owner, e.Graphics, e.Bounds, text);
           painter.TextColor(Color.Black);
           painter.Font(font);
           // Enter is called once before the Visit calls that paint the text and then the title.
           GetOwner().Owner.Renderer.Enter(painter);
           StringFormat format = new StringFormat();
           format.Trimming = StringTrimming.None;
           painter.TextFormat(format);
           if (imageBounds.Width > 0)
           {
               if (imageBounds.Height > 0)
               {
                   // DrawImage scales the image into imageBounds, which OnPopup made 2 px larger
                   // than the image each way.
                   e.Graphics.DrawImage(TipImage, imageBounds);
               }
           }
           // Text rectangles come from the last OnPopup; an empty rectangle skips that part.
           if ((textBounds.Width > 0) && (textBounds.Height > 0))
           {
               format.Alignment = StringAlignment.Near;
               format.LineAlignment = StringAlignment.Near;
               painter.Bounds(textBounds);
               painter.Text(text);
               GetOwner().Owner.Renderer.Visit(painter);
           }
           if ((titleBounds.Width > 0) && (titleBounds.Height > 0))
           {
               // Made and disposed per draw so the shared font is not changed; the title is
               // painted after the text.
               Font boldFont = new Font(font, FontStyle.Bold);
               painter.Bounds(titleBounds);
               painter.Text(GetTitleText());
               painter.Font(boldFont);
               GetOwner().Owner.Renderer.Visit(painter);
               boldFont.Dispose();
           }
           format.Dispose();
       }
       catch (Exception exception)
       {
           Trace.TraceError(Resources2.GetString(-1530150586) + exception.ToString());
           throw;
       }
   }

   private void OnPopup(object sender, PopupEventArgs e)
   {
       // A local copy keeps a concurrent RemovePopup from clearing the field between the null
       // check and Invoke.
       PopupEventHandler beforePopup = BeforePopup;
       if (beforePopup != null)
       {
           beforePopup.Invoke(sender, e);
           // A cancelling handler stops all sizing below.
           if (e.Cancel)
           {
               return;
           }
       }
       try
       {
           if (UseCustomSize())
           {
               if (!useStandardSize)
               {
                   Graphics graphics = e.AssociatedControl.CreateGraphics();
                   int left = padding.Left;
                   int top = padding.Top;
                   // Title and image boxes start empty, so a tip without them keeps none from an
                   // earlier popup.
                   titleBounds = Rectangle.Empty;
                   imageBounds = Rectangle.Empty;
                   if (!string.IsNullOrEmpty(ToolTipTitle))
                   {
                       Font boldFont = new Font(font, FontStyle.Bold);
                       Size titleSize = graphics.MeasureString(ToolTipTitle, boldFont, 200).ToSize();
                       // The title is at least 200 px wide: a measured 120 becomes Max(125, 200) =
                       // 200.
                       titleSize.Width = Math.Max(titleSize.Width + 5, 200);
                       titleBounds = new Rectangle(left, top, titleSize.Width, titleSize.Height);
                       // The image and text start 5 px below the title.
                       top = titleBounds.Bottom + 5;
                       boldFont.Dispose();
                   }
                   if (TipImage != null)
                   {
                       imageBounds = new Rectangle(left, top, TipImage.Width + 2, TipImage.Height + 2);
                       // Text starts 10 px right of the image: a 16 px image at left 5 gives
                       // bounds 18 wide and text left 5 + 18 + 10 = 33.
                       left = imageBounds.Right + 10;
                   }
                   else if (!string.IsNullOrEmpty(ToolTipTitle))
                   {
                       // With a title but no image, the text is indented 15 px under it.
                       left += 15;
                   }
                   Size textSize = graphics.MeasureString(GetToolTip(e.AssociatedControl), font, 200).ToSize();
                   // Text wraps at 200 px and gets 4 px extra width; measured 150 wide at left 33
                   // gives right edge 187.
                   textBounds = Rectangle.FromLTRB(left, top, textSize.Width + left + 4, top + textSize.Height);
                   left = textBounds.Right;
                   // Width takes the wider of text and title: Max(187, 205) + 5 = 210. Height uses
                   // text or image bottom, and the text already sits below the title.
                   e.ToolTipSize = new Size(Math.Max(textBounds.Right, titleBounds.Right) + padding.Right, Math.Max(textBounds.Bottom, imageBounds.Bottom) + padding.Bottom);
                   graphics.Dispose();
               }
               else
               {
                   Size toolTipSize = e.ToolTipSize;
                   // When the control's Tag is an image, a square the height of the tip is added
                   // to the width: height 20 gives width += 20 + 5.
                   if (e.AssociatedControl.Tag is Image)
                   {
                       imageWidth = toolTipSize.Height;
                       toolTipSize.Width += imageWidth + padding.Left;
                   }
                   else
                   {
                       toolTipSize.Width += padding.Left;
                   }
                   e.ToolTipSize = toolTipSize;
               }
           }
       }
       catch (Exception exception)
       {
           Trace.TraceError(Resources2.GetString(-1530150264) + exception.ToString());
           throw;
       }
   }

   private IPopupHost owner;
   private PopupEventHandler BeforePopup;

   /// <summary>
   /// Image shown left of the text in the custom layout.
   /// </summary>
   public Image TipImage { get; set; }

   public IPopupHost GetOwner()
   {
       return owner;
   }

   public string GetTitleText()
   {
       return ToolTipTitle;
   }

   /// <summary>
   /// Only an owner-drawn tip is sized here; otherwise the standard tooltip sizes itself.
   /// </summary>
   private bool UseCustomSize()
   {
       return OwnerDraw;
   }

   /// <summary>
   /// False lays out title, image and text in the Popup handler; true keeps the standard size.
   /// </summary>
   public void SetUseStandardSize(bool value)
   {
       useStandardSize = value;
   }

   /// <summary>
   /// Adds a handler that runs before the Popup handler sizes the tip and may cancel it. Lock-free,
   /// in the same retry loop as PanelBase.AddShown.
   /// </summary>
   public void AddPopup(PopupEventHandler handler)
   {
       PopupEventHandler current = BeforePopup;
       while (true)
       {
           PopupEventHandler previous = current;
           PopupEventHandler combined = (PopupEventHandler)Delegate.Combine(previous, handler);
           // CompareExchange stores the combined chain only if the field still holds previous;
           // otherwise it returns the newer chain and the loop retries with it.
           current = System.Threading.Interlocked.CompareExchange(ref BeforePopup, combined, previous);
           if (ReferenceEquals(current, previous))
           {
               break;
           }
       }
   }

   /// <summary>
   /// Removes a handler with the same compare-and-retry loop as AddPopup; removing the last one
   /// leaves null, which OnPopup skips, and removing one not added leaves the chain unchanged.
   /// </summary>
   public void RemovePopup(PopupEventHandler handler)
   {
       PopupEventHandler current = BeforePopup;
       while (true)
       {
           PopupEventHandler previous = current;
           PopupEventHandler remaining = (PopupEventHandler)Delegate.Remove(previous, handler);
           current = System.Threading.Interlocked.CompareExchange(ref BeforePopup, remaining, previous);
           if (ReferenceEquals(current, previous))
           {
               break;
           }
       }
   }
}
