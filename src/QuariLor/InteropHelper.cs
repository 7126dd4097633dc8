/*
 * Static helpers for native-window work: a cached type check, finding the control under a point,
 * packing two ints, and a caption-strip hit test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuariLor
{
	internal static class InteropHelper
	{
		/// <summary>
		/// Computed once, when the class is first used, from whether Type.GetType resolves the
		/// stored name.
		/// </summary>
		private static readonly bool platformTypeAvailable = Type.GetType(Resources2.GetString(-855438686)) != null;

		public static bool IsPlatformTypeAvailable()
		{
			return platformTypeAvailable;
		}

		internal static Control ControlFromChildHandle(Point point)
		{
			return Control.FromChildHandle(WindowLookup.WindowFromPoint(point));
		}

		internal static uint MakeLParam(int low, int high)
		{
			// Example: low 5 and high 3 give (3 << 16) + 5 = 196613.
			return (uint)((high << 16) + low);
		}

		internal static uint GetNonClientHitTest(Control control)
		{
			int top = control.ClientRectangle.Top;
			int width = control.Width;
			Point windowOrigin = control.PointToClient(control.Location);
			Rectangle captionStrip = new Rectangle(control.Location.X, control.Location.Y, width, top - windowOrigin.Y);
			if (captionStrip.Contains(Control.MousePosition))
			{
				return 2u;
			}
			return 0u;
		}
	}
}
