/*
 * Holds the back, border and fore colors of one scheme, each with a getter overload and a setter
 * overload.
 */
using System.Drawing;

namespace QuariLor
{
	internal sealed class ColorScheme
	{
		/// <summary>
		/// Unset fields read back as Color.Empty.
		/// </summary>
		private Color backColor;

		private Color borderColor;

		private Color foreColor;

		public Color BackColor()
		{
			return backColor;
		}

		public void BackColor(Color color)
		{
			backColor = color;
		}

		public Color BorderColor()
		{
			return borderColor;
		}

		public void BorderColor(Color color)
		{
			borderColor = color;
		}

		public Color ForeColor()
		{
			return foreColor;
		}

		public void ForeColor(Color color)
		{
			foreColor = color;
		}
	}
}
