/*
 * Holds two colours, both starting as SystemColors.Control and exposed as plain get/set
 * properties. The type is marked with the ExpandableValueConverter type converter.
 */
using System.ComponentModel;
using System.Drawing;

namespace QuariLor
{
	[TypeConverter(typeof(ExpandableValueConverter))]
	internal sealed class ThemeSettings
	{
		/// <summary>
		/// The declared default matches the field's start value, so an unchanged colour counts as
		/// the default.
		/// </summary>
		[DefaultValue(typeof(Color), "Control")]
		public Color PrimaryColor
		{
			get
			{
				return this.primaryColor;
			}
			set
			{
				this.primaryColor = value;
			}
		}

		[DefaultValue(typeof(Color), "Control")]
		public Color SecondaryColor
		{
			get
			{
				return this.secondaryColor;
			}
			set
			{
				this.secondaryColor = value;
			}
		}

		private Color primaryColor = SystemColors.Control;

		private Color secondaryColor = SystemColors.Control;
	}
}
