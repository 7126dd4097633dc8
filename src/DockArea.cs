using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Base for controls docked in a pane. They paint themselves, cannot take focus, and route clicks
/// to the host.
/// </summary>
internal abstract class DockArea : Control
{
    private const int WM_LBUTTONDBLCLK = 0x0203;

    private DockPane _dockPane;
    protected internal abstract int GetPreferredHeight();
    protected internal DockArea(DockPane dockPane)
    {
        // Store provided state
        _dockPane = dockPane;

        // We want total control over drawing and getting notification of resizes
        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

        // We must never receive focus
        SetStyle(ControlStyles.Selectable, false);
    }

    /// <summary>
    /// Gets access to the hosting pane.
    /// </summary>
    public DockPane Host()
    {
        return _dockPane;
    }

    /// <summary>
    /// Gets access to the host settings.
    /// </summary>
    protected DockPane.RibbonHostSettings GetSettings()
    {
        return Host().GetSettings();
    }

    /// <summary>
    /// Gets a value indicating whether the host is active.
    /// </summary>
    protected bool IsHostActive()
    {
        return Host().IsActive();
    }

    /// <summary>
    /// Show the context menu associated with this item.
    /// </summary>
    protected void ShowContextMenu(Point pt)
    {
        Host().ShowContextMenu(this, pt);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        // Right-click shows the host's context menu at the click point, in this control's client
        // coordinates.
        if (e.Button == MouseButtons.Right)
            ShowContextMenu(new Point(e.X, e.Y));
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        // A left press closes the ribbon's open popup only if quick access is usable and an opener
        // exists. It must also be true that either the host's mouse controller does not use a
        // context menu, or this area allows a direct click.
        if (e.Button == MouseButtons.Left)
        {
            if (Host().GetRibbon().IsPopupOpen &&
                Host().CanUseQuickAccess() &&
                (Host().GetOpener() != null))
            {
                if (!RibbonHelper.UsesContextMenu(Host().GetMouseController()) ||
                     AllowsDirectClick())
                {
                    Host().GetRibbon().ClosePopup((RibbonClickable)Host());
                }
            }
        }
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    protected override void WndProc(ref Message m)
    {
        // In context-menu mode a double-click clears the active panel and the message is consumed,
        // so base processing never sees it. Otherwise the host activates or cancels its popup, and
        // the message then goes on to the base.
        if (m.Msg == WM_LBUTTONDBLCLK)
        {
            if (RibbonHelper.UsesContextMenu(Host().GetMouseController()))
            {
                Host().GetRibbon().ActivePanel = null;
                return;
            }

            if (Host().AllowActivate())
                Host().Activate();
            else
                Host().CancelPopup();
        }

        base.WndProc(ref m);
    }

    internal void RefreshIfAlive()
    {
        // We cannot recalculate any sizes if we have been disposed
        if (IsDisposed)
            return;

        DockArea area = this;

        area.OnRefresh();
    }

    protected virtual void OnHostChanged()
    {
    }

    protected virtual void OnRefresh()
    {
    }

    /// <summary>
    /// Subclasses return true to let a left press close the popup even when the host's mouse
    /// controller uses a context menu.
    /// </summary>
    protected virtual bool AllowsDirectClick()
    {
        return false;
    }
}
