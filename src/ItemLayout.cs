/*
 * Tracks which group, cell and item lie under the mouse on a host control, and turns the control's
 * mouse events into hover, press, click and double-click calls on them. The public constructors
 * hook six mouse events on the control, and Dispose unhooks them. Every handler first checks the
 * suspended and disposed flags. HitTest moves the previous active group, cell, item and secondary
 * item into the last-fields and then recomputes the active ones. OnMouseMove compares the two sets
 * to send leave and enter calls, while mouse up, click and double-click act on the results of the
 * latest hit test without testing again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

internal sealed class ItemLayout : IDisposable
{
    #region Fields (21) 

    /// <summary>
    /// Source of the mouse events and target of every Invalidate call; the public constructors
    /// reject null, so it is set from then on.
    /// </summary>
    private Control control;
    private Anchor owner;
    /// <summary>
    /// Candidate groups, cells and items that HitTest searches in list order; for groups and cells
    /// the first match wins, so list order decides priority where bounds overlap.
    /// </summary>
    private List<HostComponent> groups;
    private List<Alignment> cells;
    private List<HoverTip> items;
    /// <summary>
    /// When set, HitTest tests only this group and ignores the groups list; hoverCell likewise
    /// replaces the cells list.
    /// </summary>
    private HostComponent primaryGroup;
    private Alignment hoverCell;

    private IEnumerable<HoverTip>
        itemSource
            ; // Will be set to other values from time to time to switch the active items of the owner. E.g. editing mode.

    private bool disposed; // Disposing flag.
    private bool suspended;
    /// <summary>
    /// Results of the latest HitTest. secondaryItem is set by HitTest only when the active item is
    /// a ContainerItem.
    /// </summary>
    private HostComponent activeGroup;
    private Alignment activeCell;
    private HoverTip activeItem;
    private HoverTip secondaryItem;
    private bool overLeftScroll;
    private bool overRightScroll;
    /// <summary>
    /// Results of the hit test before the latest one, copied at the start of HitTest so OnMouseMove
    /// can tell elements the pointer entered from elements it left.
    /// </summary>
    private HostComponent lastGroup;
    private Alignment lastCell;
    private HoverTip lastItem;
    private HoverTip lastItemAlt;
    private HoverTip pressedItem; // Item that was active when a mouse button was pressed.

    #endregion Fields 

    #region Constructors (4) 

    /// <summary>
    /// Only creates the three empty lists; every public constructor chains here, so the lists are
    /// never null.
    /// </summary>
    private ItemLayout()
    {
        groups = new List<HostComponent>();
        cells = new List<Alignment>();
        items = new List<HoverTip>();
    }

    /// <summary>
    ///     Constructor.
    /// </summary>
    /// <param name="control">The control to bind events to. Mouse events are unbound from the control in Dispose().</param>
    /// <param name="owner">The owner control.</param>
    public ItemLayout(Control control, Anchor owner) : this()
    {
        // Both arguments are checked before HookEvents runs, so a rejected call leaves no handlers
        // attached to the control.
        if (control == null)
        {
            throw new ArgumentNullException(Resources2.GetString(-855412619));
        }

        if (owner == null)
        {
            throw new ArgumentNullException(Resources2.GetString(-855412670));
        }

        this.control = control;
        this.owner = owner;
        // From here on the control holds delegates to this object's handlers until Dispose unhooks
        // them.
        HookEvents();
    }

    /// <summary>
    ///     Constructor.
    /// </summary>
    public ItemLayout(Control control, Anchor owner, HostComponent group) : this(control, owner)
    {
        // Flattens one group into the three lists: the group, all its cells, then every item of
        // every cell in cell order. The group is not made primary, so HitTest searches the groups
        // list, which holds only this group.
        GetGroups().Add(group);
        GetCells().AddRange(group.Items);
        foreach (Alignment cell in group.Items)
        {
            GetItems().AddRange(cell.Items);
        }
    }

    /// <summary>
    ///     Constructor.
    /// </summary>
    public ItemLayout(Control control, Anchor owner, IEnumerable<HoverTip> source) : this(control, owner)
    {
        // The items list stays empty; HitTest searches this source instead, because it is
        // non-null.
        SetItemSource(source);
    }

    #endregion Constructors 

    #region Properties (34) 

    /// <summary>
    ///     The control the owner has been bound to.
    /// </summary>
    public Control GetControl()
    {
        return control;
    }

    /// <summary>
    ///     Gets <c>true</c> if this object has been disposed, <c>false</c> otherwise.
    /// </summary>
    public bool IsDisposed()
    {
        return disposed;
    }

    internal HostComponent GetActiveGroup()
    {
        return activeGroup;
    }

    internal void SetActiveGroup(HostComponent value)
    {
        activeGroup = value;
    }

    /// <summary>
    /// True when the latest hit test put the point inside a visible scroll region of the active
    /// group; HitTest then leaves the cell and items unset.
    /// </summary>
    internal bool IsOverScrollRegion()
    {
        if (IsOverLeftScroll())
        {
            return true;
        }

        return IsOverRightScroll();
    }

    internal bool IsOverLeftScroll()
    {
        return overLeftScroll;
    }

    internal void SetOverLeftScroll(bool value)
    {
        overLeftScroll = value;
    }

    internal bool IsOverRightScroll()
    {
        return overRightScroll;
    }

    internal void SetOverRightScroll(bool value)
    {
        overRightScroll = value;
    }

    internal Alignment GetActiveCell()
    {
        return activeCell;
    }

    internal void SetActiveCell(Alignment value)
    {
        activeCell = value;
    }

    internal HoverTip GetActiveItem()
    {
        return activeItem;
    }

    internal void SetActiveItem(HoverTip value)
    {
        activeItem = value;
    }

    internal HoverTip GetSecondaryItem()
    {
        return secondaryItem;
    }

    internal void SetSecondaryItem(HoverTip value)
    {
        secondaryItem = value;
    }

    /// <summary>
    ///     Gets whether the responses to mouse events are suspended.
    /// </summary>
    public bool IsSuspended()
    {
        return suspended;
    }

    public IEnumerable<HoverTip> GetItemSource()
    {
        return itemSource;
    }

    /// <summary>
    /// The source can be swapped at any time and the next HitTest uses it; passing null makes
    /// HitTest fall back to the items list.
    /// </summary>
    public void SetItemSource(IEnumerable<HoverTip> value)
    {
        itemSource = value;
    }

    public List<HoverTip> GetItems()
    {
        return items;
    }

    public Alignment GetHoverCell()
    {
        return hoverCell;
    }

    public void SetHoverCell(Alignment value)
    {
        hoverCell = value;
    }

    public List<Alignment> GetCells()
    {
        return cells;
    }

    public Anchor GetOwner()
    {
        return owner;
    }

    internal HostComponent GetLastGroup()
    {
        return lastGroup;
    }

    internal void SetLastGroup(HostComponent value)
    {
        lastGroup = value;
    }

    internal Alignment GetLastCell()
    {
        return lastCell;
    }

    internal void SetLastCell(Alignment value)
    {
        lastCell = value;
    }

    internal HoverTip GetLastItem()
    {
        return lastItem;
    }

    internal void SetLastItem(HoverTip value)
    {
        lastItem = value;
    }

    internal HoverTip GetLastItemAlt()
    {
        return lastItemAlt;
    }

    internal void SetLastItemAlt(HoverTip value)
    {
        lastItemAlt = value;
    }

    public HostComponent GetPrimaryGroup()
    {
        return primaryGroup;
    }

    public void SetPrimaryGroup(HostComponent value)
    {
        primaryGroup = value;
    }

    public List<HostComponent> GetGroups()
    {
        return groups;
    }

    #endregion Properties 

    #region Methods (12) 

    // Private Methods (9) 

    private void HookEvents() // Hook the control for event driven drawing.
    {
        if (GetControl() == null)
        {
            throw new ApplicationException(Resources2.GetString(-855412641));
        }

        GetControl().MouseMove += new MouseEventHandler(OnMouseMove);
        GetControl().MouseLeave += new EventHandler(OnMouseLeave);
        GetControl().MouseDown += new MouseEventHandler(OnMouseDown);
        GetControl().MouseUp += new MouseEventHandler(OnMouseUp);
        GetControl().MouseClick += new MouseEventHandler(OnMouseClick);
        GetControl().MouseDoubleClick += new MouseEventHandler(OnMouseDoubleClick);
    }

    private void OnMouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Double-click goes to the cell, item and secondary item from the latest hit test, in that
        // order.
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().OnDoubleClick(e);
        }

        if (GetActiveItem() != null)
        {
            GetActiveItem().OnDoubleClick(e);
        }

        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().OnDoubleClick(e);
        }
    }

    private void OnMouseClick(object sender, MouseEventArgs e)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().OnClick(e);
        }

        // The item gets the click only if it is also the item recorded at mouse down. Example: a
        // press over item A sets pressedItem to A, and a drag onto item B makes B active; the
        // click then skips B. The cell click above has no such check.
        if (GetActiveItem() != null && GetActiveItem() == pressedItem)
        {
            // Any open drop-down of the owner closes before the item's own click handler runs.
            if (owner.openDropDown != null)
            {
                owner.openDropDown.CloseDropDown();
            }

            GetActiveItem().OnClick(e);
        }

        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().OnClick(e);
        }
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        // Mouse up releases whatever the latest move or press found. Every visible scroll region
        // of the active group is released, whichever one was pressed.
        if (GetActiveGroup() != null)
        {
            if (GetActiveGroup().LeftScrollVisible)
            {
                GetActiveGroup().SetLeftScrollPressed(false);
                GetControl().Invalidate(GetActiveGroup().LeftScrollBounds);
            }

            if (GetActiveGroup().RightScrollVisible)
            {
                GetActiveGroup().SetRightScrollPressed(false);
                GetControl().Invalidate(GetActiveGroup().RightScrollBounds);
            }
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().SetPressed(false);
            GetActiveCell().OnMouseUp(e);
            GetControl().Invalidate(GetActiveCell().Bounds);
        }

        if (GetActiveItem() != null)
        {
            GetActiveItem().SetPressed(false);
            GetActiveItem().OnMouseUp(e);
            GetControl().Invalidate(GetActiveItem().Bounds);
        }

        // secondaryItem is set only together with an active ContainerItem, so GetActiveItem() is
        // non-null here. Only the overlap of the two bounds is repainted.
        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().SetPressed(false);
            GetSecondaryItem().OnMouseUp(e);
            GetControl().Invalidate(Rectangle.Intersect(GetActiveItem().Bounds, GetSecondaryItem().Bounds));
        }
    }

    private void OnMouseDown(object sender, MouseEventArgs e)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        // The hit test runs first so the press applies to what is under the pointer now. The
        // resulting item is recorded so OnMouseClick can check that the click ends on the same
        // item.
        HitTest(e.Location);
        pressedItem = GetActiveItem();

        if (GetActiveGroup() != null)
        {
            // When the press lands on a scroll region, the active cell and item are null, because
            // HitTest skips them over scroll regions.
            if (IsOverLeftScroll())
            {
                GetActiveGroup().SetLeftScrollPressed(true);
                GetControl().Invalidate(GetActiveGroup().LeftScrollBounds);
            }

            if (IsOverRightScroll())
            {
                GetActiveGroup().SetRightScrollPressed(true);
                GetControl().Invalidate(GetActiveGroup().RightScrollBounds);
            }
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().SetPressed(true);
            GetActiveCell().OnMouseDown(e);
            GetControl().Invalidate(GetActiveCell().Bounds);
        }

        if (GetActiveItem() != null)
        {
            GetActiveItem().SetPressed(true);
            GetActiveItem().OnMouseDown(e);
            GetControl().Invalidate(GetActiveItem().Bounds);
        }

        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().SetPressed(true);
            GetSecondaryItem().OnMouseDown(e);
            GetControl().Invalidate(Rectangle.Intersect(GetActiveItem().Bounds, GetSecondaryItem().Bounds));
        }
    }

    private void OnMouseLeave(object sender, EventArgs e)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        // Leaving the control is a move to a point outside every group, cell and item, so the
        // ones under the pointer get their leave notifications and none stays active.
        OnMouseMove(sender, new MouseEventArgs(MouseButtons.None, 0, -1, -1, 0));
    }

    private void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        // After this call the last-fields hold the previous results and the active fields hold the
        // new ones.
        HitTest(e.Location);

        // Leave calls come before enter calls. Example: moving from item A to item B gives
        // lastItem A and activeItem B, so A gets SetHovered(false) and OnMouseLeave, then B gets
        // SetHovered(true) and OnMouseEnter.
        if (GetLastCell() != null)
        {
            if (GetLastCell() != GetActiveCell())
            {
                GetLastCell().SetHovered(false);
                GetLastCell().OnMouseLeave(e);
                GetControl().Invalidate(GetLastCell().Bounds);
            }
        }

        if (GetLastItem() != null && GetLastItem() != GetActiveItem())
        {
            GetLastItem().SetHovered(false);
            GetLastItem().OnMouseLeave(e);
            GetControl().Invalidate(GetLastItem().Bounds);
        }

        if (GetLastItemAlt() != null && GetLastItemAlt() != GetSecondaryItem())
        {
            GetLastItemAlt().SetHovered(false);
            GetLastItemAlt().OnMouseLeave(e);
            // lastItemAlt and lastItem are copied in the same HitTest from secondaryItem and
            // activeItem, so lastItem is non-null whenever lastItemAlt is.
            GetControl().Invalidate(Rectangle.Intersect(GetLastItem().Bounds, GetLastItemAlt().Bounds));
        }

        // A group the pointer has left clears the hover of its scroll regions.
        if (GetLastGroup() != null && GetLastGroup() != GetActiveGroup())
        {
            GetLastGroup().SetLeftScrollHovered(false);
            GetLastGroup().SetRightScrollHovered(false);
            GetControl().Invalidate(GetLastGroup().LeftScrollBounds);
            GetControl().Invalidate(GetLastGroup().RightScrollBounds);
        }

        if (GetActiveGroup() != null)
        {
            // Hover is written on every move for each visible scroll region, true or false, so
            // moving between a region and the rest of the group updates it.
            if (GetActiveGroup().LeftScrollVisible)
            {
                GetActiveGroup().SetLeftScrollHovered(IsOverLeftScroll());
                GetControl().Invalidate(GetActiveGroup().LeftScrollBounds);
            }

            if (GetActiveGroup().RightScrollVisible)
            {
                GetActiveGroup().SetRightScrollHovered(IsOverRightScroll());
                GetControl().Invalidate(GetActiveGroup().RightScrollBounds);
            }
        }

        if (GetActiveCell() != null)
        {
            // On the same cell as before, the cell only gets a move call; on a new cell it is
            // hovered, entered and repainted.
            if (GetActiveCell() == GetLastCell())
            {
                GetActiveCell().OnMouseMove(e);
            }
            else
            {
                GetActiveCell().SetHovered(true);
                GetActiveCell().OnMouseEnter(e);
                GetControl().Invalidate(GetActiveCell().Bounds);
            }
        }

        if (GetActiveItem() != null)
        {
            if (GetActiveItem() == GetLastItem())
            {
                GetActiveItem().OnMouseMove(e);
            }
            else
            {
                GetActiveItem().SetHovered(true);
                GetActiveItem().OnMouseEnter(e);
                GetControl().Invalidate(GetActiveItem().Bounds);
            }
        }

        if (GetSecondaryItem() != null)
        {
            if (GetSecondaryItem() == GetLastItemAlt())
            {
                GetSecondaryItem().OnMouseMove(e);
                return;
            }

            GetSecondaryItem().SetHovered(true);
            GetSecondaryItem().OnMouseEnter(e);
            GetControl().Invalidate(Rectangle.Intersect(GetActiveItem().Bounds, GetSecondaryItem().Bounds));
        }
    }

    internal void HitTest(Point point)
    {
        // Remember the previous state and reset the current one.
        SetLastGroup(GetActiveGroup());
        SetLastCell(GetActiveCell());
        SetLastItem(GetActiveItem());
        SetLastItemAlt(GetSecondaryItem());
        SetActiveGroup(null);
        SetOverLeftScroll(false);
        SetOverRightScroll(false);
        SetActiveCell(null);
        SetActiveItem(null);
        SetSecondaryItem(null);

        // The first group that contains the point wins.
        if (GetPrimaryGroup() != null)
        {
            // With a primary group set, a point outside it leaves no active group, even if a
            // listed group contains that point.
            if (GetPrimaryGroup().Bounds.Contains(point))
            {
                SetActiveGroup(GetPrimaryGroup());
            }
        }
        else
        {
            foreach (HostComponent group in GetGroups())
            {
                if (group.Bounds.Contains(point))
                {
                    SetActiveGroup(group);
                    break;
                }
            }
        }

        if (GetActiveGroup() != null)
        {
            // A hidden scroll region never counts as hovered, even when its bounds contain the
            // point.
            SetOverLeftScroll(GetActiveGroup().LeftScrollVisible && GetActiveGroup().LeftScrollBounds.Contains(point));
            SetOverRightScroll(GetActiveGroup().RightScrollVisible && GetActiveGroup().RightScrollBounds.Contains(point));
        }

        // Cells and items are searched only when the point is not over a scroll region, so a
        // scroll region shadows anything beneath it.
        if (IsOverScrollRegion() == false)
        {
            // A set hover cell is the only cell tested; otherwise the first cell in the list that
            // contains the point wins.
            if (GetHoverCell() != null)
            {
                if (GetHoverCell().Bounds.Contains(point))
                {
                    SetActiveCell(GetHoverCell());
                }
            }
            else
            {
                foreach (Alignment cell in GetCells())
                {
                    if (cell.Bounds.Contains(point))
                    {
                        SetActiveCell(cell);
                        break;
                    }
                }
            }

            IEnumerable<HoverTip> candidates = GetItems();
            if (GetItemSource() != null)
            {
                candidates = GetItemSource();
            }

            foreach (HoverTip item in candidates)
            {
                // Items in a collapsed group are skipped unless the control is an ItemPanel; items
                // with no group are always tested.
                if (item.Group == null || !item.Group.Collapsed || GetControl() is ItemPanel)
                {
                    if (item.Bounds.Contains(point))
                    {
                        SetActiveItem(item);
                        break;
                    }
                }
            }

            // Check nested items.
            ContainerItem container = GetActiveItem() as ContainerItem;
            // An item can be both types; the nested interface only narrows the area its handles
            // are clipped to.
            INestedItem nested = GetActiveItem() as INestedItem;
            if (container != null)
            {
                Rectangle bounds =
                    nested != null
                        ? nested.TrackBounds
                        : GetActiveItem().Bounds;
                // There is no break here: every handle is tested, so where clipped handles
                // overlap, the last match in the container's list wins.
                foreach (HoverTip handle in container.GetItems())
                {
                    Rectangle handleBounds = handle.Bounds;
                    // Rectangle is a value type, so Intersect changes only this local copy. A
                    // handle wholly outside the clip area becomes empty and cannot contain the
                    // point.
                    handleBounds.Intersect(bounds);
                    if (handleBounds.Contains(point))
                    {
                        SetSecondaryItem(handle);
                    }
                }
            }
        }
    }

    private void UnhookEvents() // Unhook the control from event driven drawing.
    {
        // Removal works with freshly created delegates because delegates compare equal when they
        // name the same method on the same instance.
        GetControl().MouseMove -= new MouseEventHandler(OnMouseMove);
        GetControl().MouseLeave -= new EventHandler(OnMouseLeave);
        GetControl().MouseDown -= new MouseEventHandler(OnMouseDown);
        GetControl().MouseUp -= new MouseEventHandler(OnMouseUp);
        GetControl().MouseClick -= new MouseEventHandler(OnMouseClick);
        GetControl().MouseDoubleClick -= new MouseEventHandler(OnMouseDoubleClick);
    }

    // Public Methods (3) 

    /// <summary>
    ///     Enable item event responses. This is the default state.
    /// </summary>
    public void Resume()
    {
        // While suspended, every handler returns at its first check. The active and last fields
        // keep their earlier values until the next handled event.
        suspended = false;
    }

    /// <summary>
    ///     Disable item event responses.
    /// </summary>
    public void Suspend()
    {
        suspended = true;
    }

    /// <summary>
    ///     Implementation of IDisposable.
    /// </summary>
    public void Dispose()
    {
        // The flag is set before unhooking, so any handler still invoked returns at once. The
        // lists and element references are kept.
        disposed = true;
        UnhookEvents();
    }

    #endregion Methods 
}
