using System;
using System.Drawing;
using System.Reflection;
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

/// <summary>
/// Raises a control's own mouse handlers, as the window system would.
/// </summary>
internal static class Mouse
{
    private static void Raise(Control control, string handler, EventArgs e)
    {
        typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    private static MouseEventArgs At(Point point, int clicks = 1)
    {
        return new MouseEventArgs(MouseButtons.Left, clicks, point.X, point.Y, 0);
    }

    public static void Move(Control control, Point point)
    {
        Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0));
    }

    public static void Down(Control control, Point point)
    {
        Raise(control, "OnMouseDown", At(point));
    }

    public static void Up(Control control, Point point)
    {
        Raise(control, "OnMouseUp", At(point));
    }

    /// <summary>
    /// Press and release at one point, then the click the window system sends for them.
    /// </summary>
    public static void Click(Control control, Point point)
    {
        Move(control, point);
        Down(control, point);
        Up(control, point);
        SendClick(control, point);
    }

    /// <summary>
    /// The click alone, as the window system sends it after a release.
    /// </summary>
    public static void SendClick(Control control, Point point)
    {
        Raise(control, "OnMouseClick", At(point));
    }

    public static void DoubleClick(Control control, Point point)
    {
        Raise(control, "OnMouseDoubleClick", At(point, 2));
    }

    public static void Leave(Control control)
    {
        Raise(control, "OnMouseLeave", EventArgs.Empty);
    }

    public static Point Center(Rectangle bounds)
    {
        return new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
    }
}

/// <summary>
/// Reads private state that only a renderer would read.
/// </summary>
internal static class State
{
    public static T Get<T>(object target, string field)
    {
        for (Type type = target.GetType(); ; type = type.BaseType)
        {
            FieldInfo info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
            if (info != null)
            {
                return (T)info.GetValue(target);
            }
        }
    }
}
