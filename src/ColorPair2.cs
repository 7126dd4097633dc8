using System.Drawing;

/// <summary>
/// Plain holder for two colors; both start as the default Color until set.
/// </summary>
sealed class ColorPair2
{
    private Color primaryColor;
    public Color GetPrimaryColor() => primaryColor;
    public void SetPrimaryColor(Color color) => primaryColor = color;

    private Color secondaryColor;
    public Color GetSecondaryColor() => secondaryColor;
    public void SetSecondaryColor(Color color) => secondaryColor = color;
}
