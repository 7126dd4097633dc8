/*
 * Event data giving a renderer the owner, the Graphics to draw with and the area to draw in; each
 * value has a getter overload and a setter overload, so any of them can be replaced after
 * construction.
 */
using System;
using System.Drawing;

namespace QuariLor
{
	internal class RenderElement : EventArgs
	{
		private Anchor owner;

		private Rectangle bounds;

		private Graphics graphics;

		public RenderElement(Anchor owner, Graphics graphics, Rectangle bounds)
		{
			this.owner = owner;
			this.graphics = graphics;
			this.bounds = bounds;
		}

		public Anchor Owner()
		{
			return owner;
		}

		public void Owner(Anchor value)
		{
			owner = value;
		}

		public Graphics Graphics()
		{
			return graphics;
		}

		public void Graphics(Graphics value)
		{
			graphics = value;
		}

		public Rectangle Bounds()
		{
			return bounds;
		}

		public void Bounds(Rectangle value)
		{
			bounds = value;
		}
	}
}
