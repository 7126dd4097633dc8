using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
///     Base class for dockable splitter strips.
/// </summary>
[ToolboxItem(false)]
internal class AutoHideStrip : Control
{
    private const int WM_MOUSEACTIVATE = 0x21;

    #region Constructors (1) 

    /// <summary>
    ///     Constructor.
    /// </summary>
    public AutoHideStrip()
    {
        // Not selectable, so the strip takes no focus and is skipped when tabbing.
        SetStyle(ControlStyles.Selectable, false);
    }

    #endregion Constructors 

    #region Properties (1) 

    /// <summary>
    ///     Implements Dock.
    /// </summary>
    public override DockStyle Dock
    {
        get
        {
            return base.Dock;
        }
        set
        {
            // Layout is suspended so that the dock change, the new thickness and the cursor are
            // applied in a single layout pass.
            SuspendLayout();

            base.Dock = value;

            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                Width = GetSplitterSize();
            }
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
            {
                Height = GetSplitterSize();
            }
            else
            {
                // Fill and None have no splitter direction, so the strip collapses to an empty
                // rectangle.
                Bounds = Rectangle.Empty;
            }

            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                Cursor = Cursors.VSplit;
            }
            else if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
            {
                Cursor = Cursors.HSplit;
            }
            else
            {
                Cursor = Cursors.Default;
            }

            ResumeLayout();
        }
    }

    #endregion Properties 

    #region Methods (4) 

    /// <summary>
    ///     Implemented in inheriting classes to set size depending on
    ///     control dock position.
    /// </summary>
    protected virtual int GetSplitterSize()
    {
        // The base thickness is zero, so a strip that does not override this has no visible size
        // when docked.
        return 0;
    }

    // Protected Methods (3) 

    /// <summary>
    ///     Notifies inheriting classes when the left mouse button is pressed.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        if (e.Button != MouseButtons.Left)
        {
            return;
        }

        // Runs after base.OnMouseDown, so MouseDown subscribers have already seen the press. Only
        // the left button gets here.
        OnSplitterPressed();
    }

    /// <summary>
    ///     Implemented in inheriting classes to handle a left mouse button press.
    /// </summary>
    protected virtual void OnSplitterPressed()
    {
    }

    /// <summary>
    ///     Handles the WinProc.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WM_MOUSEACTIVATE)
        {
            // Discard the window message so that the control is not activated.
            return;
        }

        base.WndProc(ref m);
    }

    #endregion Methods 
}
