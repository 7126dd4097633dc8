using System;
using System.Drawing;

namespace QuariLor
{
	/// <summary>
	/// Measure-pass data: the Graphics to measure with and the mode the item is laid out in.
	/// </summary>
	internal sealed class LayoutContext : EventArgs
	{
		private ItemMode mode;

		private Graphics graphics;

		internal LayoutContext(Graphics graphics, ItemMode mode)
		{
			this.graphics = graphics;
			this.mode = mode;
		}

		public ItemMode Mode()
		{
			return mode;
		}

		public Graphics Graphics()
		{
			return graphics;
		}
	}
}
