/*
 * Replaces the standard tooltip painting with owner drawing that lays out an optional bold title,
 * an optional image and the tip text. The Popup handler first lets the m_Popup delegate cancel the
 * tip. When ShouldDrawTooltip allows it and the custom layout is selected, the handler measures
 * each part and stores its rectangle in a field before setting the tip size. The Draw handler
 * reads those same rectangles, so Popup must lay them out before Draw paints them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class RichToolTip : System.Windows.Forms.ToolTip
{
	private System.Drawing.Font m_Font = new System.Drawing.Font(Resources2.GetString(-1696024180), 8f);

	private Padding m_Padding = new Padding(5, 5, 5, 5);

	private Size m_MaxSize = new Size(200, 60);

	private int m_ImageWidth = 15;

	/// <summary>
	/// When true, Popup keeps the system-computed size and only widens it; when false, Popup
	/// measures title, image and text itself.
	/// </summary>
	private bool m_StandardLayout = true;

	public RichToolTip(ToolTipOwner owner)
	{
		try
		{
			m_Owner = owner;
			// OwnerDraw makes the Draw event fire, so all painting goes through Tooltip_Draw.
			base.OwnerDraw = true;
			base.ShowAlways = false;
			base.Popup += Tooltip_Popup;
			base.Draw += Tooltip_Draw;
		}
		catch (System.Exception exception)
		{
			Trace.TraceError(Resources2.GetString(-1696035328) + exception.ToString());
			throw;
		}
	}

	private void Tooltip_Draw(object sender, DrawToolTipEventArgs e)
	{
		try
		{
			e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			string text = base.GetToolTip(e.AssociatedControl);
			TipTextPainter painter = new TipTextPainter(Owner, e.Graphics, e.Bounds, text);
			painter.SetForeColor(Color.Black);
			painter.SetFont(m_Font);
			Owner.GetDrawing().PrepareText(painter);
			StringFormat format = new StringFormat();
			format.Trimming = StringTrimming.None;
			painter.SetFormat(format);
			// Each rectangle comes from the last custom layout in Tooltip_Popup, and a part is
			// painted only when its rectangle has positive width and height.
			if (m_ImageRect.Width > 0 && m_ImageRect.Height > 0)
			{
				e.Graphics.DrawImage(m_ToolTipImage, m_ImageRect);
			}
			if (m_TextRect.Width > 0 && m_TextRect.Height > 0)
			{
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Near;
				painter.SetBounds(m_TextRect);
				painter.SetText(text);
				Owner.GetDrawing().DrawClearText(painter);
			}
			if (m_TitleRect.Width > 0 && m_TitleRect.Height > 0)
			{
				// The painter switches to a bold copy of the font only after the text has been
				// drawn with the regular font.
				System.Drawing.Font boldFont = new Font(m_Font, FontStyle.Bold);
				painter.SetBounds(m_TitleRect);
				painter.SetText(base.ToolTipTitle);
				painter.SetFont(boldFont);
				Owner.GetDrawing().DrawClearText(painter);
				boldFont.Dispose();
			}
			format.Dispose();
		}
		catch (System.Exception exception)
		{
			Trace.TraceError(Resources2.GetString(-1696035415) + exception.ToString());
			throw;
		}
	}

	private void Tooltip_Popup(object sender, PopupEventArgs e)
	{
		System.Drawing.Graphics graphics;
		int left;
		int top;
		System.Drawing.Font boldFont;
		SizeF measured;
		Size size;
		// The m_Popup handler runs first and may cancel, in which case no layout or size change
		// happens.
		if ((m_Popup != null))
		{
			m_Popup(sender, e);
			if (e.Cancel)
			{
				return;
			}
		}
		try
		{
			if (ShouldDrawTooltip())
			{
				if (!m_StandardLayout)
				{
					graphics = e.AssociatedControl.CreateGraphics();
					left = m_Padding.Left;
					top = m_Padding.Top;
					// Title and image areas start empty, so a tip without them keeps none from an
					// earlier popup.
					m_TitleRect = Rectangle.Empty;
					m_ImageRect = Rectangle.Empty;
					if (!string.IsNullOrEmpty(base.ToolTipTitle))
					{
						boldFont = new Font(m_Font, FontStyle.Bold);
						measured = graphics.MeasureString(base.ToolTipTitle, boldFont, 200);
						size = measured.ToSize();
						// The title is at least 200 px wide: a 120 px measurement gives max(125,
						// 200) = 200.
						size.Width = System.Math.Max(size.Width + 5, 200);
						m_TitleRect = new Rectangle(left, top, size.Width, size.Height);
						// Image and text start 5 px below the title.
						top = (m_TitleRect.Bottom + 5);
						boldFont.Dispose();
					}
					if (m_ToolTipImage != null)
					{
						m_ImageRect = new Rectangle(left, top, m_ToolTipImage.Width + 2, m_ToolTipImage.Height + 2);
						left = (m_ImageRect.Right + 10);
					}
					else if (!string.IsNullOrEmpty(base.ToolTipTitle))
					{
						// With a title but no image, the text is indented 15 px; with an image, it
						// starts 10 px right of it.
						left += 15;
					}
					measured = graphics.MeasureString(base.GetToolTip(e.AssociatedControl), m_Font, 200);
					size = measured.ToSize();
					// The text rectangle is 4 px wider than measured: with left 5 and a measured
					// width of 150, its right edge is 159.
					m_TextRect = Rectangle.FromLTRB(left, top, size.Width + left + 4, top + size.Height);
					left = m_TextRect.Right;
					// Width reaches the farther right edge of text or title, and height the lower
					// bottom of text or image, plus padding: title right 205 with padding 5 gives
					// width 210.
					Size tipSize = new Size(System.Math.Max(m_TextRect.Right, m_TitleRect.Right) + m_Padding.Right, System.Math.Max(m_TextRect.Bottom, m_ImageRect.Bottom) + m_Padding.Bottom);
					e.ToolTipSize = tipSize;
					graphics.Dispose();
				}
				else
				{
					Size tipSize = e.ToolTipSize;
					if (e.AssociatedControl.Tag is System.Drawing.Image)
					{
						// The image column is as wide as the tip is tall: a height of 20 adds 20 +
						// 5 to the width.
						m_ImageWidth = tipSize.Height;
						tipSize.Width += (m_ImageWidth + m_Padding.Left);
					}
					else
					{
						tipSize.Width += m_Padding.Left;
					}
					e.ToolTipSize = tipSize;
				}
			}
		}
		catch (System.Exception exception)
		{
			Trace.TraceError(Resources2.GetString(-1696035369) + exception.ToString());
			throw;
		}
	}
}
