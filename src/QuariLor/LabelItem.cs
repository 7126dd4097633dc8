using System.Drawing;
using System.ComponentModel;

namespace QuariLor
{
	internal sealed class LabelItem : HoverTip
	{
		private int labelWidth;

		[Description("Sets the width of the label portion of the control")]
		[DefaultValue(0)]
		public int LabelWidth
		{
			get
			{
				return labelWidth;
			}
			set
			{
				labelWidth = value;
				pv();
			}
		}

		/// <summary>
		/// Example: a vertical padding of 4 gives 20, the same as the default with no dlo.
		/// </summary>
		protected int GetPaddingHeight()
		{
			if (dlo != null)
			{
				return 16 + dlo.dnb.Vertical;
			}
			return 20;
		}

		public override Size MeasureTip(object sender, LayoutContext context)
		{
			// Takes no space unless dli is set or the item is on a design surface.
			if (!dli && (Site == null || !Site.DesignMode))
			{
				return new Size(0, 0);
			}
			Font font = new Font(Resources2.GetString(-855418839), 8f);
			if (dlo != null)
			{
				font = dlo.Font;
			}
			// LabelWidth above 0 fixes the width; otherwise the width is the measured text plus 6.
			// Empty text gives 0.
			int num = ((!string.IsNullOrEmpty(Text)) ? ((LabelWidth <= 0) ? (context.Graphics().MeasureString(Text, font).ToSize().Width + 6) : LabelWidth) : 0);
			pv(new Size(num, GetPaddingHeight()));
			return dma;
		}

		public override void DrawTip(object sender, ItemPaintArgs args)
		{
			if (dlo != null)
			{
				dlo.dnj.__ne4b537d1ec97de775e8e7797(new GridElement(dlo, args.efw(), dlp, this));
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = (StringAlignment)dmb;
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.Trimming = StringTrimming.None;
				stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
				// Text area is inset 3 px left and right, and by dlo.dnb top and bottom. Example:
				// bounds 0..100 across give 3..97.
				Rectangle clipRectangle = Rectangle.FromLTRB(dlp.Left + 3, dlp.Top + dlo.dnb.Top, dlp.Right - 3, dlp.Bottom - dlo.dnb.Bottom);
				dlo.dnj.__ne4b537d1ec97de775e8e7797(new ShapeElement(dlo, args.efw(), dlp, this, clipRectangle, Text, stringFormat));
			}
		}

		public override void SetBounds(Rectangle bounds)
		{
			base.SetBounds(bounds);
		}
	}
}
