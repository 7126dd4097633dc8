using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Hands out solid brushes and pens by colour (and pen width), one of each kind, made on first use.
/// The factory owns them: callers must not dispose what they get, and disposing the factory
/// releases them all.
/// </summary>
internal sealed class BrushFactory : IDisposable
{
    private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
    private readonly Dictionary<KeyValuePair<Color, int>, Pen> pens = new Dictionary<KeyValuePair<Color, int>, Pen>();

    public SolidBrush GetBrush(Color color)
    {
        SolidBrush brush;
        if (!brushes.TryGetValue(color, out brush))
        {
            brush = new SolidBrush(color);
            brushes.Add(color, brush);
        }
        return brush;
    }

    public Pen GetPen(Color color, int width)
    {
        KeyValuePair<Color, int> key = new KeyValuePair<Color, int>(color, width);
        Pen pen;
        if (!pens.TryGetValue(key, out pen))
        {
            pen = new Pen(color, width);
            pens.Add(key, pen);
        }
        return pen;
    }

    public void Dispose()
    {
        foreach (SolidBrush brush in brushes.Values)
        {
            brush.Dispose();
        }
        foreach (Pen pen in pens.Values)
        {
            pen.Dispose();
        }
        brushes.Clear();
        pens.Clear();
    }
}
