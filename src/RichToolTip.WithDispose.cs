using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


/// <summary>
/// Provides a variation on the standard control tooltip with the capability to modify
/// content using a variety of settings and styles.
/// </summary>
internal sealed partial class RichToolTip : ToolTip
{
	#region Private Fields
	private Font font = new Font(Resources2.GetString(-1774795450), 8F);
	private Padding padding = new Padding(5, 5, 5, 5);
	/// <summary>
	/// Set by the detailed layout in OnPopup and read by OnDraw. A zero width or height means that
	/// part is not drawn.
	/// </summary>
	private Rectangle imageRect;
	private Rectangle titleRect;
	private Rectangle textRect;
	private Rectangle extraRect;
	private Size maximumSize = new Size(200, 60);
	private int imageWidth = 15;
	private bool simpleLayout = true;
	#endregion

	/// <summary>
	/// Initializes a new instance of the <see cref="RichToolTip" /> class.
	/// </summary>
	public RichToolTip(ToolTipOwner toolTipOwner)
	{
		try
		{
			this.owner = toolTipOwner;
			// Set some default properties
			SetOwnerDraw(true);
			SetBalloon(false);
			// Register events
			Popup += new PopupEventHandler(OnPopup);
			Draw += new DrawToolTipEventHandler(OnDraw);
		}
		catch (Exception ex)
		{
			Trace.TraceError(Resources2.GetString(-1774783847) + ex.ToString());
			// A bare throw keeps the original stack trace after logging.
			throw;
		}
	}

	/// <summary>
	/// Releases unmanaged and - optionally - managed resources
	/// </summary>
	/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing)
	{
		try
		{
			try
			{
				if (disposing)
				{
					if (this.font != null)
					{
						this.font.Dispose();
					}
					// Unregister events
					Popup -= new PopupEventHandler(OnPopup);
					Draw -= new DrawToolTipEventHandler(OnDraw);
				}
			}
			finally
			{
				// Runs in finally so the base tooltip is disposed even if disposing the font or
				// unhooking the handlers throws.
				base.Dispose(disposing);
			}
		}
		catch (Exception ex)
		{
			Trace.TraceError(Resources2.GetString(-1774783793) + ex.ToString());
			throw;
		}
	}

	/// <summary>
	/// Occurs when a tooltip requires drawing.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="DrawToolTipEventArgs"/> that contains the event data.</param>
	private void OnDraw(object sender, DrawToolTipEventArgs e)
	{
		try
		{
			e.Graphics.CompositingQuality = CompositingQuality.HighQuality;;
			// Draw the content
			String text = GetToolTip(e.AssociatedControl);
			TooltipPainter painter = new TooltipPainter(GetOwner(), e.Graphics, e.Bounds, text);
			painter.Set(Color.Black);
			painter.Set(this.font);
			GetOwner().GetRenderer().DrawBackground(painter);
			StringFormat format = new StringFormat();
			format.Trimming = StringTrimming.None;
			painter.Set(format);
			// Draw Image
			if (this.imageRect.Width > 0 && this.imageRect.Height > 0)
			{
				e.Graphics.DrawImage(this.image, this.imageRect);
			}
			// Draw Description
			if (this.textRect.Width > 0 && this.textRect.Height > 0)
			{
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Near;
				painter.SetBounds(this.textRect);
				painter.Set(text);
				// The title is drawn last and replaces the painter's bounds, text and font.
				GetOwner().GetRenderer().DrawText(painter);
			}
			// Draw Title
			if (this.titleRect.Width > 0 && this.titleRect.Height > 0)
			{
				Font titleFont = new Font(this.font, FontStyle.Bold);
				painter.SetBounds(this.titleRect);
				painter.Set(this.GetTitleText());
				painter.Set(titleFont);
				GetOwner().GetRenderer().DrawText(painter);
				titleFont.Dispose();
			}
			format.Dispose();
		}
		catch (Exception ex)
		{
			Trace.TraceError(Resources2.GetString(-1774784254) + ex.ToString());
			throw;
		}
	}

	/// <summary>
	/// Called when [popup].
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The <see cref="System.Windows.Forms.PopupEventArgs"/> instance containing the event data.</param>
	private void OnPopup(object sender, PopupEventArgs e)
	{
		// Attach to ToolTipInitialized event.
		if (this.ToolTipInitialized != null)
		{
			// Subscribers run before any layout and can cancel the popup; a cancelled popup is
			// never sized.
			this.ToolTipInitialized(sender, e);
			// If the event is canceled then when exit.
			if (e.Cancel)
				return;
		}
		// Initialize the drawing.
		try
		{
			if (IsActive())
			{
				if (!this.simpleLayout)
				{
					Graphics graphics = e.AssociatedControl.CreateGraphics();
					Int32 left = this.padding.Left;
					Int32 top = this.padding.Top;
					// Title and image areas start empty, so a tip without them keeps none from an
					// earlier popup.
					this.titleRect = Rectangle.Empty;
					this.imageRect = Rectangle.Empty;
					// Draw the title
					if (!String.IsNullOrEmpty(this.ToolTipTitle))
					{
						Font titleFont = new Font(this.font, FontStyle.Bold);
						SizeF titleSizeF = graphics.MeasureString(this.ToolTipTitle, titleFont, 200);
						Size titleSize = titleSizeF.ToSize();
						// The title is never narrower than 200, so any title makes the tooltip at
						// least 205 wide before the right padding.
						titleSize.Width = Math.Max(titleSize.Width + 5, 200);
						// Create the title rect
						this.titleRect = new Rectangle(left, top, titleSize.Width, titleSize.Height);
						// Add vertical space
						top = this.titleRect.Bottom + 5;
						titleFont.Dispose();
					}
					// Draw the image
					if (this.image != null)
					{
						// Create the image rect
						this.imageRect = new Rectangle(left, top, this.image.Width + 2, this.image.Height + 2);
						// Offset the horizontal location
						left = this.imageRect.Right + 10;
					}
					else if (!String.IsNullOrEmpty(this.ToolTipTitle))
						left += 15;
					// Draw the description
					Size textSize = graphics.MeasureString(GetToolTip(e.AssociatedControl), this.font, 200).ToSize();
					// Text wraps at 200 and gets 4 extra pixels of width. Without an image, a
					// title shifts it 15 right.
					this.textRect = Rectangle.FromLTRB(left, top, textSize.Width + left + 4, top + textSize.Height);
					// Adjust the horizontal offset
					left = this.textRect.Right;
					// The size covers the widest of text and title and the lowest of text and
					// image, plus right and bottom padding. Example with padding 5, a title 14
					// high, no image and text measured 150x30: the title is 5..205 across and
					// 5..19 down, the text is 20..174 across and 24..54 down, so the size is
					// 210x59.
					Size toolTipSize = new Size(Math.Max(this.textRect.Right, this.titleRect.Right) + this.padding.Right, Math.Max(this.textRect.Bottom, this.imageRect.Bottom) + this.padding.Bottom);
					e.ToolTipSize = toolTipSize;
					graphics.Dispose();
				}
				else
				{
					Size size = e.ToolTipSize;
					Control control = e.AssociatedControl;
					Image tagImage = control.Tag as Image;
					if (tagImage != null)
					{
						// The image slot is as wide as the tooltip is tall, so it is square.
						// Example: a 100x20 tooltip with an image Tag becomes 125x20.
						this.imageWidth = size.Height;
						size.Width += this.imageWidth + this.padding.Left;
					}
					else
					{
						size.Width += this.padding.Left;
					}
					e.ToolTipSize = size;
				}
			}
		}
		catch (Exception ex)
		{
			Trace.TraceError(Resources2.GetString(-1774784188) + ex.ToString());
			throw;
		}
	}
}
