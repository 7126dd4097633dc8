/*
 * Holds two colours, each read by a parameterless method and replaced by a same-named one-argument
 * overload; both start as the default Color value.
 */
using System.Drawing;

internal sealed class ColorPair
{
    private System.Drawing.Color firstColor;
    private System.Drawing.Color secondColor;

    public System.Drawing.Color FirstColor()
    {
        return firstColor;
    }

    public void FirstColor(System.Drawing.Color color)
    {
        firstColor = color;
    }

    public System.Drawing.Color SecondColor()
    {
        return secondColor;
    }

    public void SecondColor(System.Drawing.Color color)
    {
        secondColor = color;
    }
}
