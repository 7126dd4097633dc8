/*
 * Combo box that draws a border in a chosen color and style over its normal painting, redrawing
 * whenever either property changes.
 */
using System.Windows.Forms;
using System.Drawing;

public sealed class BorderedComboBox : ComboBox
{
    private Color borderColor = Color.Black;
    private ButtonBorderStyle borderStyle = ButtonBorderStyle.Solid;
    public BorderedComboBox()
    {

    }
    private static int WM_PAINT = 0x0F;
    protected override void WndProc(ref Message m)
    {
        // Base painting must finish first, or it would cover the border.
        base.WndProc(ref m);

        if (m.Msg == WM_PAINT)
        {
            using (Graphics g = Graphics.FromHwnd(Handle))
            {
                // Spans the whole control, so the border sits on its outermost pixels.
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                ControlPaint.DrawBorder(g, rect, borderColor, borderStyle);
            }
        }
    }

    [System.ComponentModel.Category("Appearance")]
    public Color BorderColor
    {
        get { return borderColor; }
        set
        {
            borderColor = value;
            // Forces a repaint so the new color shows at once.
            Invalidate();
        }
    }

    [System.ComponentModel.Category("Appearance")]
    public ButtonBorderStyle BorderStyle
    {
        get { return borderStyle; }
        set
        {
            borderStyle = value;
            Invalidate();
        }
    }
}
