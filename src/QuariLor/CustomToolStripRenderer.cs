/*
 * Paints tool strips in the application's theme. It keeps the base professional rendering and
 * draws over each background with colours read from ThemeProvider.diy(). It skips the border and
 * hands grips and item backgrounds to the cwu overloads. Which background colour is used depends
 * on whether ThemeProvider.eoy() returns eu.Dark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuariLor
{
	internal sealed partial class CustomToolStripRenderer : ToolStripProfessionalRenderer
	{
		public CustomToolStripRenderer(bool darkTheme)
		{
			// gripImage is static, so every renderer shares it and each new renderer replaces it.
			CustomToolStripRenderer.gripImage = this.cwu(CustomToolStripRenderer.gripImageName);
		}

		protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
		{
			// The grip area passed on is a 7-pixel band across the strip's whole width at its top.
			this.cwu(e.Graphics, new Rectangle(0, 0, e.ToolStrip.Width, 7));
		}

		/// <summary>
		/// Left empty so that no border is drawn.
		/// </summary>
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
		}

		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBackground(e);
			// The theme fill covers what the base drew, then a 1-pixel line goes at Height - 2;
			// for a strip 25 pixels high it lands on y = 23. Any exception thrown while painting
			// is discarded, which leaves the base rendering in place.
			try
			{
				if (ThemeProvider.eoy() == eu.Dark)
				{
					using (SolidBrush background = new SolidBrush(ThemeProvider.diy().cnh))
						e.Graphics.FillRectangle(background, e.AffectedBounds);
					Rectangle rectangle = new Rectangle(0, e.ToolStrip.Height - 2, e.ToolStrip.Width, 1);
					using (SolidBrush line = new SolidBrush(ThemeProvider.diy().cmy))
						e.Graphics.FillRectangle(line, rectangle);
				}
				else
				{
					Rectangle bottomLine = new Rectangle(0, e.ToolStrip.Height - 2, e.ToolStrip.Width, 1);
					using (SolidBrush background = new SolidBrush(ThemeProvider.diy().cjt))
						e.Graphics.FillRectangle(background, e.AffectedBounds);
					using (SolidBrush line = new SolidBrush(ThemeProvider.diy().cmy))
						e.Graphics.FillRectangle(line, bottomLine);
				}
			}
			catch (Exception)
			{
			}
		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			// As in the other item-background overrides, the base paints first and both cwu
			// overloads draw after it.
			base.OnRenderMenuItemBackground(e);
			this.cwu(e);
			this.cwu(e, e.Graphics);
		}

		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderDropDownButtonBackground(e);
			this.cwu(e);
			this.cwu(e, e.Graphics);
		}

		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderButtonBackground(e);
			this.cwu(e);
			this.cwu(e, e.Graphics);
		}

		protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderItemBackground(e);
			this.cwu(e);
			this.cwu(e, e.Graphics);
		}

		protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderLabelBackground(e);
			this.cwu(e);
			this.cwu(e, e.Graphics);
		}

		private Brush textBrush = Brushes.Black;

		private FontStyle textFontStyle = FontStyle.Bold;

		private int textSize = 10;

		private bool isActive;

		private static string gripImageName = Resources2.GetString(-855409335);

		private static Bitmap gripImage;
	}
}
