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
				RequestLayout();
			}
		}

		/// <summary>
		/// Example: a vertical padding of 4 gives 20, the same as the default with no Owner.
		/// </summary>
		protected int GetItemHeight()
		{
			if (Owner != null)
			{
				return 16 + Owner.ContentPadding.Vertical;
			}
			return 20;
		}

		public override Size MeasureTip(object sender, LayoutContext context)
		{
			// Takes no space unless Visible is set or the item is on a design surface.
			if (!Visible && (Site == null || !Site.DesignMode))
			{
				SetMeasuredSize(new Size(0, 0));
				return MeasuredSize;
			}
			Font font = (Owner != null) ? Owner.Font : new Font(Resources2.GetString(-855418839), 8f);
			// LabelWidth above 0 fixes the width; otherwise the width is the measured text plus 6.
			// Empty text gives 0.
			int width = ((!string.IsNullOrEmpty(Text)) ? ((LabelWidth <= 0) ? (context.Graphics().MeasureString(Text, font).ToSize().Width + 6) : LabelWidth) : 0);
			// Only the font made here is released; the owner's font stays in use.
			if (Owner == null)
			{
				font.Dispose();
			}
			SetMeasuredSize(new Size(width, GetItemHeight()));
			return MeasuredSize;
		}

		public override void DrawTip(object sender, ItemPaintArgs args)
		{
			if (Owner != null)
			{
				Owner.Renderer.Visit(new GridElement(Owner, args.GetGraphics(), Bounds, this));
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = TextAlignment;
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.Trimming = StringTrimming.None;
				stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
				// Text area is inset 3 px left and right, and by Owner.ContentPadding top and bottom. Example:
				// bounds 0..100 across give 3..97.
				Rectangle textBounds = Rectangle.FromLTRB(Bounds.Left + 3, Bounds.Top + Owner.ContentPadding.Top, Bounds.Right - 3, Bounds.Bottom - Owner.ContentPadding.Bottom);
				Owner.Renderer.Visit(new ShapeElement(Owner, args.GetGraphics(), Bounds, this, textBounds, Text, stringFormat));
				stringFormat.Dispose();
			}
		}

		public override void SetBounds(Rectangle bounds)
		{
			base.SetBounds(bounds);
		}
	}
}
