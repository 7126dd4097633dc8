/*
 * Render element that also carries the HoverTip being drawn, alongside the owner, Graphics and
 * bounds stored by the base.
 */
using System.Drawing;

namespace QuariLor
{
	internal class GridElement : RenderElement
	{
		private HoverTip item;

		public GridElement(Anchor owner, Graphics graphics, Rectangle bounds, HoverTip item)
			: base(owner, graphics, bounds)
		{
			Item(item);
		}

		public HoverTip Item()
		{
			return item;
		}

		public void Item(HoverTip value)
		{
			item = value;
		}
	}
}
