using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Shows controls on a real form under the X server and reads back what reached the screen.
/// </summary>
internal static class Screens
{
    public static Form Show(params Control[] controls)
    {
        Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40), Size = new Size(400, 300) };
        form.Controls.AddRange(controls);
        form.Show();
        Pump();
        return form;
    }

    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    public static Bitmap Capture(Control control)
    {
        Rectangle r = control.RectangleToScreen(control.ClientRectangle);
        Bitmap bitmap = new Bitmap(r.Width, r.Height);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.CopyFromScreen(r.Location, Point.Empty, r.Size);
        }
        return bitmap;
    }
}
