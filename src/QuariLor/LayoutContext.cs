using System;
using System.Drawing;

namespace QuariLor
{
	/// <summary>
	/// Measure-pass data: the Graphics to measure with and the item being laid out.
	/// </summary>
	internal sealed class LayoutContext : EventArgs
	{
		private ItemMode item;

		private Graphics graphics;

		internal LayoutContext(Graphics graphics, ItemMode item)
		{
			this.graphics = graphics;
			this.item = item;
		}

		public ItemMode Item()
		{
			return item;
		}

		public Graphics Graphics()
		{
			return graphics;
		}
	}
}
