/*
 * Stores a start and an end colour behind same-named getter and setter methods; both are
 * Color.Empty until set.
 */
using System.Drawing;

internal sealed class GradientColors
{
    private System.Drawing.Color startColor;
    private System.Drawing.Color endColor;

    public System.Drawing.Color StartColor()
    {
        return startColor;
    }

    public void StartColor(System.Drawing.Color color)
    {
        startColor = color;
    }

    public System.Drawing.Color EndColor()
    {
        return endColor;
    }

    public void EndColor(System.Drawing.Color color)
    {
        endColor = color;
    }
}
