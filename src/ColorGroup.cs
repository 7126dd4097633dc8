/*
 * Holds three separate Color values, primary, secondary and tertiary, each read and written
 * through a pair of same-named method overloads; a value never set reads as Color.Empty.
 */
using System.Drawing;

internal sealed class ColorGroup
{
    //Fields
    Color primaryColor;

    Color secondaryColor;

    Color tertiaryColor;
    //Methods
    public Color PrimaryColor()
    {
        return primaryColor;

    }
    public void PrimaryColor(Color value)
    {
        primaryColor = value;
    }

    public Color SecondaryColor()
    {
        return secondaryColor;

    }
    public void SecondaryColor(Color value)
    {
        secondaryColor = value;
    }

    public Color TertiaryColor()
    {
        return tertiaryColor;

    }
    public void TertiaryColor(Color value)
    {
        tertiaryColor = value;
    }
}
