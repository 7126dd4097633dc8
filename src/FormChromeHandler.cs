using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The chrome of a borderless form: it answers the caption hit test and paints the form.
/// </summary>
internal sealed class FormChromeHandler
{
    private const int WM_NCHITTEST = 0x84;

    private readonly Form form;

    public FormChromeHandler(IBorderlessHost host)
    {
        form = (Form)host;
    }

    /// <summary>
    /// Sees every message of the form first. Returns true when it handled the message, which is a
    /// hit test over the caption strip: it answers the caption code so the form can be dragged.
    /// </summary>
    public bool HandleMessage(ref Message m)
    {
        if (m.Msg == WM_NCHITTEST)
        {
            uint hit = QuariLor.InteropHelper.GetNonClientHitTest(form);
            if (hit != 0)
            {
                m.Result = (IntPtr)hit;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Paints the whole form: its background and a one-pixel frame.
    /// </summary>
    public void PaintForm(object sender, PaintEventArgs e)
    {
        e.Graphics.Clear(form.BackColor);
        ControlPaint.DrawBorder(e.Graphics, form.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
    }
}
