/*
 * Stores five colors, one per interaction state (normal, hover, pressed, disabled, focus), each
 * read by a parameterless overload and replaced by an overload taking a Color.
 */
using System.Drawing;

namespace QuariLor
{
	internal sealed class ColorPalette
	{
		/// <summary>
		/// Until set, each field holds default(Color), which equals Color.Empty, so an unset state
		/// reads back as Color.Empty.
		/// </summary>
		private Color normalColor;

		private Color hoverColor;

		private Color pressedColor;

		private Color disabledColor;

		private Color focusColor;

		public Color NormalColor()
		{
			return normalColor;
		}

		public void NormalColor(Color color)
		{
			normalColor = color;
		}

		public Color HoverColor()
		{
			return hoverColor;
		}

		public void HoverColor(Color color)
		{
			hoverColor = color;
		}

		public Color PressedColor()
		{
			return pressedColor;
		}

		public void PressedColor(Color color)
		{
			pressedColor = color;
		}

		public Color DisabledColor()
		{
			return disabledColor;
		}

		public void DisabledColor(Color color)
		{
			disabledColor = color;
		}

		public Color FocusColor()
		{
			return focusColor;
		}

		public void FocusColor(Color color)
		{
			focusColor = color;
		}
	}
}
