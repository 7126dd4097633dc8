/*
 * Groups six named colours of a scheme, each kept in a private field with a parameterless getter
 * method and a same-named setter overload instead of a property.
 */
using System.Drawing;

internal sealed class ColorSet
{
    /// <summary>
    /// Every field starts as the default Color, which is Color.Empty, until its setter runs; the
    /// setters take any value, Color.Empty included, without checks.
    /// </summary>
    private System.Drawing.Color primaryColor;
    private System.Drawing.Color secondaryColor;
    private System.Drawing.Color accentColor;
    private System.Drawing.Color highlightColor;
    private System.Drawing.Color shadowColor;
    private System.Drawing.Color borderColor;

    /// <summary>
    /// Because getter and setter share a name, callers tell them apart only by the number of
    /// arguments.
    /// </summary>
    public System.Drawing.Color PrimaryColor()
    {
        return primaryColor;
    }

    public void PrimaryColor(System.Drawing.Color color)
    {
        primaryColor = color;
    }

    public System.Drawing.Color SecondaryColor()
    {
        return secondaryColor;
    }

    public void SecondaryColor(System.Drawing.Color color)
    {
        secondaryColor = color;
    }

    public System.Drawing.Color AccentColor()
    {
        return accentColor;
    }

    public void AccentColor(System.Drawing.Color color)
    {
        accentColor = color;
    }

    public System.Drawing.Color HighlightColor()
    {
        return highlightColor;
    }

    public void HighlightColor(System.Drawing.Color color)
    {
        highlightColor = color;
    }

    public System.Drawing.Color ShadowColor()
    {
        return shadowColor;
    }

    public void ShadowColor(System.Drawing.Color color)
    {
        shadowColor = color;
    }

    public System.Drawing.Color BorderColor()
    {
        return borderColor;
    }

    public void BorderColor(System.Drawing.Color color)
    {
        borderColor = color;
    }
}
