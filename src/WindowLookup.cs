using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Window lookups by screen position, over the open forms of this program.
/// </summary>
internal static class WindowLookup
{
    /// <summary>
    /// The handle of the innermost visible window under a screen point, or IntPtr.Zero when no open
    /// form covers it. Of overlapping forms, the one opened last wins.
    /// </summary>
    internal static IntPtr WindowFromPoint(Point point)
    {
        Control found = null;
        foreach (Form form in Application.OpenForms)
        {
            if (form.Visible && form.Bounds.Contains(point))
            {
                found = form;
            }
        }
        if (found == null)
        {
            return IntPtr.Zero;
        }
        Control child;
        while ((child = found.GetChildAtPoint(found.PointToClient(point), GetChildAtPointSkip.Invisible)) != null)
        {
            found = child;
        }
        return found.Handle;
    }
}
