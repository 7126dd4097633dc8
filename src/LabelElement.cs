/*
 * Carries the data for drawing a text label inside a render element's bounds: the text, an
 * optional image, colour, font, font style and string format, each behind a getter and a
 * same-named setter method.
 */
using System;
using System.Drawing;
using static Resources2;

internal sealed class LabelElement : RenderElement
{
    private System.Drawing.StringFormat textFormat = default(System.Drawing.StringFormat);

    /// <summary>
    /// Field initializers run before the base constructor, so every instance starts with this
    /// 8-point font; only the nine-argument constructor swaps it for the passed one.
    /// </summary>
    private System.Drawing.Font font = new System.Drawing.Font(GetString(-855416480), 8f);

    /// <summary>
    /// Stored apart from font, so setting it does not change font.Style and the two can disagree.
    /// </summary>
    private System.Drawing.FontStyle fontStyle;

    private System.Drawing.Color textColor;

    private System.String text;

    private System.Drawing.Image image;

    /// <summary>
    /// The two shorter constructors leave textFormat null, textColor Color.Empty and fontStyle
    /// Regular, since those fields keep their default values.
    /// </summary>
    public LabelElement(Anchor anchor, System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, System.String text) : base(anchor, graphics, bounds)
    {
        this.text = text;
    }

    public LabelElement(Anchor anchor, System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, System.String text, System.Drawing.Image image) : base(anchor, graphics, bounds)
    {
        this.text = text;
        this.image = image;
    }

    public LabelElement(Anchor anchor, System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, System.String text, System.Drawing.Image image, System.Drawing.Color textColor, System.Drawing.FontStyle fontStyle, System.Drawing.StringFormat textFormat, System.Drawing.Font font) : base(anchor, graphics, bounds)
    {
        this.text = text;
        this.textColor = textColor;
        this.fontStyle = fontStyle;
        this.textFormat = textFormat;
        this.image = image;
        this.font = font;
    }

    public System.String Text()
    {
        return text;
    }

    public void Text(System.String value)
    {
        text = value;
    }

    public System.Drawing.Color TextColor()
    {
        return textColor;
    }

    public void TextColor(System.Drawing.Color value)
    {
        textColor = value;
    }

    public System.Drawing.StringFormat TextFormat()
    {
        return textFormat;
    }


    public void TextFormat(System.Drawing.StringFormat value)
    {
        textFormat = value;
    }

    public System.Drawing.FontStyle FontStyle()
    {
        return fontStyle;
    }

    public void FontStyle(System.Drawing.FontStyle value)
    {
        fontStyle = value;
    }

    public System.Drawing.Font Font()
    {
        return font;
    }

    /// <summary>
    /// The setters store references, so disposing a passed Font or Image elsewhere also affects
    /// this label.
    /// </summary>
    public void Font(System.Drawing.Font value)
    {
        font = value;
    }

    public System.Drawing.Image Image()
    {
        return image;
    }

    public void Image(System.Drawing.Image value)
    {
        image = value;
    }
}
