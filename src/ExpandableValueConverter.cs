using System.Windows.Forms;

/// <summary>
/// Property grid converter that keeps the expandable member list of its base class but shows a
/// fixed resource text for StyleSettings values instead of the type name.
/// </summary>
internal sealed class ExpandableValueConverter : System.ComponentModel.ExpandableObjectConverter
{
    /// <summary>
    ///     Gets a value indicating whether this converter can convert an object to the given destination type using the
    ///     context.
    /// </summary>
    public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context,
        System.Type destinationType)
    {
        // A StyleSettings destination is reported as supported. Every other destination type is
        // decided by the base converter.
        if (destinationType == typeof(StyleSettings))
        {
            return true;
        }

        return base.CanConvertTo(context, destinationType);
    }

    /// <summary>
    ///     Converts the given value object to the specified type.
    /// </summary>
    /// <param name="value">The <see cref="T:System.Object" /> to convert.</param>
    /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
    /// <param name="culture">
    ///     The <see cref="T:System.Globalization.CultureInfo" /> to use as the current culture. If no value is
    ///     supplied, then the cultural information retrieved from the operating system will be used.
    /// </param>
    /// <param name="destinationType">The <see cref="T:System.Type" /> to convert the <paramref name="value" /> parameter to. </param>
    public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,
        System.Globalization.CultureInfo culture, object value, System.Type destinationType)
    {
        // Only a StyleSettings value converted to string gets the resource text. Any other value
        // or destination falls through to the base.
        if (destinationType == typeof(string) && value is StyleSettings)
        {
            return Resources2.GetString(-855414923);
        }

        return base.ConvertTo(context, culture, value, destinationType);
    }
}
