using System;
using System.ComponentModel;
using System.Drawing;

/// <summary>
/// The default value of a font property that starts as a named SystemFonts font, such as
/// "MenuFont". A plain DefaultValue cannot name one: no type converter reads a SystemFonts name.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
internal sealed class SystemFontDefaultValueAttribute : DefaultValueAttribute
{
    public SystemFontDefaultValueAttribute(string name)
        : base(SystemFonts.GetFontByName(name))
    {
    }
}
