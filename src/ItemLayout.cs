using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Listens to a control's mouse events and tracks the group, cell, item and nested handle under the
/// pointer. It sends each one its hover, press, release and click notifications and repaints only
/// that element's bounds. Mouse down and move run HitTest; up, click and double click reuse
/// whatever state the last of those left.
/// </summary>
internal sealed class ItemLayout : IDisposable
{
    #region Fields (21) 

    private Control control;
    private Anchor owner;
    private List<HostComponent> groups;
    private List<Alignment> cells;
    private List<HoverTip> items;
    private HostComponent primaryGroup;
    private Alignment hoverCell;

    /// <summary>
    /// When this is not null, hit testing walks it instead of the items list, which is kept as it
    /// is.
    /// </summary>
    private IEnumerable<HoverTip>
        itemSource
            ; // Will be set to other values from time to time to switch the active features of the dial object. E.g. editing mode.

    private bool disposed; // Disposing flag.
    private bool suspended;
    private HostComponent activeGroup;
    private Alignment activeCell;
    private HoverTip activeItem;
    private HoverTip secondaryItem;
    /// <summary>
    /// Set by HitTest from the pointer position over the active group's regions, not from the state
    /// of the physical mouse buttons.
    /// </summary>
    private bool leftDown;
    private bool rightDown;
    private HostComponent lastGroup;
    private Alignment lastCell;
    private HoverTip lastItem;
    private HoverTip lastItemAlt;
    /// <summary>
    /// OnMouseClick compares against this, so a click reaches the item only if the pointer is still
    /// on the item it was pressed on.
    /// </summary>
    private HoverTip pressedItem; // Item that was active when a mouse button was pressed.

    #endregion Fields 

    #region Constructors (4) 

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
    /// <param name="dial">The dial object.</param>
    public ItemLayout(Control control, Anchor dial) : this()
    {
        // Both arguments are checked before any event is hooked, so a failed construction leaves
        // no handlers on the control.
        if (control == null)
        {
            throw new ArgumentNullException(Resources2.GetString(-855412619));
        }

        if (dial == null)
        {
            throw new ArgumentNullException(Resources2.GetString(-855412670));
        }

        this.control = control;
        owner = dial;
        HookEvents();
    }

    /// <summary>
    ///     Constructor.
    /// </summary>
    public ItemLayout(Control control, Anchor dial, HostComponent group) : this(control, dial)
    {
        // The group must not be null. Its cells and their items are copied into the lists once, so
        // cells or items added to the group later are not picked up.
        GetGroups().Add(group);
        GetCells().AddRange(group.Items);
        foreach (Alignment ring in group.Items)
        {
            GetItems().AddRange(ring.Items);
        }
    }

    /// <summary>
    ///     Constructor.
    /// </summary>
    public ItemLayout(Control control, Anchor dial, IEnumerable<HoverTip> features) : this(control, dial)
    {
        // With a source set, hit testing walks these items instead of the items list, which stays
        // empty here.
        SetItemSource(features);
    }

    #endregion Constructors 

    #region Properties (34) 

    /// <summary>
    ///     The control the dial object has been bound to.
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

    internal bool IsAnyButtonDown()
    {
        if (IsLeftDown())
        {
            return true;
        }

        return IsRightDown();
    }

    internal bool IsLeftDown()
    {
        return leftDown;
    }

    internal void SetLeftDown(bool value)
    {
        leftDown = value;
    }

    internal bool IsRightDown()
    {
        return rightDown;
    }

    internal void SetRightDown(bool value)
    {
        rightDown = value;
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

    private void HookEvents() // Hook dial for event driven drawing.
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

    private void OnMouseDoubleClick(object sender, MouseEventArgs mouseEventArgs_0)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().__nc1c5e0b030fd38562bc3c2e2(mouseEventArgs_0);
        }

        if (GetActiveItem() != null)
        {
            GetActiveItem().__n270d4d0f2256aef8ad5df518(mouseEventArgs_0);
        }

        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().__n270d4d0f2256aef8ad5df518(mouseEventArgs_0);
        }
    }

    private void OnMouseClick(object sender, MouseEventArgs mouseEventArgs_0)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().__ne22313ea56a9224b126dddf9(mouseEventArgs_0);
        }

        // The click reaches the active item only when it is the item recorded at mouse down.
        // Pressing on one item and releasing on another sends it no click. The secondary item
        // below gets the click without that check.
        if (GetActiveItem() != null && GetActiveItem() == pressedItem)
        {
            if (owner.zp != null)
            {
                (owner.zp as BindableComponent).btk();
            }

            GetActiveItem().__n1765cfabb2a9cd56813605b0(mouseEventArgs_0);
        }

        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().__n1765cfabb2a9cd56813605b0(mouseEventArgs_0);
        }
    }

    private void OnMouseUp(object sender, MouseEventArgs mouseEventArgs_0)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        // Mouse up does not hit test again. It releases whatever the last mouse down or move left
        // active.
        if (GetActiveGroup() != null)
        {
            if (GetActiveGroup().drn)
            {
                GetActiveGroup().bfn(false);
                GetControl().Invalidate(GetActiveGroup().dro);
            }

            if (GetActiveGroup().drj)
            {
                GetActiveGroup().bfp(false);
                GetControl().Invalidate(GetActiveGroup().drm);
            }
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().cwj(false);
            GetActiveCell().__n08f9e900157a088e059ab1c5(mouseEventArgs_0);
            GetControl().Invalidate(GetActiveCell().Bounds);
        }

        if (GetActiveItem() != null)
        {
            GetActiveItem().__nd9f9ca8b9a13bf8d10bcf22b(false);
            GetActiveItem().__nea5453507bd0a31362587533(mouseEventArgs_0);
            GetControl().Invalidate(GetActiveItem().Bounds);
        }

        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().__nd9f9ca8b9a13bf8d10bcf22b(false);
            GetSecondaryItem().__nea5453507bd0a31362587533(mouseEventArgs_0);
            // A secondary item is only set together with an active item, so GetActiveItem is not
            // null here. The intersection limits the repaint to the part of the handle inside the
            // active item; an empty intersection repaints nothing.
            GetControl().Invalidate(Rectangle.Intersect(GetActiveItem().Bounds, GetSecondaryItem().Bounds));
        }
    }

    private void OnMouseDown(object sender, MouseEventArgs mouseEventArgs_0)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        HitTest(mouseEventArgs_0.Location);
        // Recorded after the hit test, so it names the item actually under the pointer at press
        // time.
        pressedItem = GetActiveItem();

        if (GetActiveGroup() != null)
        {
            // HitTest has just set these flags from the pointer position, so only the group region
            // under the pointer is marked pressed.
            if (IsLeftDown())
            {
                GetActiveGroup().bfn(true);
                GetControl().Invalidate(GetActiveGroup().dro);
            }

            if (IsRightDown())
            {
                GetActiveGroup().bfp(true);
                GetControl().Invalidate(GetActiveGroup().drm);
            }
        }

        if (GetActiveCell() != null)
        {
            GetActiveCell().cwj(true);
            GetActiveCell().__n1bd50cf3887bb2dc3fe19e52(mouseEventArgs_0);
            GetControl().Invalidate(GetActiveCell().Bounds);
        }

        if (GetActiveItem() != null)
        {
            GetActiveItem().__nd9f9ca8b9a13bf8d10bcf22b(true);
            GetActiveItem().__nfde3b7db8005152be59a699a(mouseEventArgs_0);
            GetControl().Invalidate(GetActiveItem().Bounds);
        }

        if (GetSecondaryItem() != null)
        {
            GetSecondaryItem().__nd9f9ca8b9a13bf8d10bcf22b(true);
            GetSecondaryItem().__nfde3b7db8005152be59a699a(mouseEventArgs_0);
            GetControl().Invalidate(Rectangle.Intersect(GetActiveItem().Bounds, GetSecondaryItem().Bounds));
        }
    }

    private void OnMouseLeave(object sender, EventArgs eventArgs_0)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        // Leaving the control is a move to a point outside every group, cell and item, so the
        // ones under the pointer get their leave notifications and none stays active.
        OnMouseMove(sender, new MouseEventArgs(MouseButtons.None, 0, -1, -1, 0));
    }

    private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs_0)
    {
        if (IsSuspended() || IsDisposed())
        {
            return;
        }

        HitTest(mouseEventArgs_0.Location);

        // Leave notifications go out before enter notifications, so the old cell or item clears
        // its hover state before the new one sets its own.
        if (GetLastCell() != null)
        {
            if (GetLastCell() != GetActiveCell())
            {
                GetLastCell().cwg(false);
                GetLastCell().__n391c9c6b026ef09407d00903(mouseEventArgs_0);
                GetControl().Invalidate(GetLastCell().Bounds);
            }
        }

        if (GetLastItem() != null && GetLastItem() != GetActiveItem())
        {
            GetLastItem().SetHovered(false);
            GetLastItem().__ne36cf0b60aeb08a98f24511f(mouseEventArgs_0);
            GetControl().Invalidate(GetLastItem().Bounds);
        }

        if (GetLastItemAlt() != null && GetLastItemAlt() != GetSecondaryItem())
        {
            GetLastItemAlt().SetHovered(false);
            GetLastItemAlt().__ne36cf0b60aeb08a98f24511f(mouseEventArgs_0);
            // A last secondary item implies a last active item, because HitTest sets them
            // together, so GetLastItem is not null here.
            GetControl().Invalidate(Rectangle.Intersect(GetLastItem().Bounds, GetLastItemAlt().Bounds));
        }

        // A group the pointer has left clears the hover of its scroll regions.
        if (GetLastGroup() != null && GetLastGroup() != GetActiveGroup())
        {
            GetLastGroup().bfo(false);
            GetLastGroup().bfq(false);
            GetControl().Invalidate(GetLastGroup().dro);
            GetControl().Invalidate(GetLastGroup().drm);
        }

        if (GetActiveGroup() != null)
        {
            if (GetActiveGroup().drn)
            {
                GetActiveGroup().bfo(IsLeftDown());
                GetControl().Invalidate(GetActiveGroup().dro);
            }

            if (GetActiveGroup().drj)
            {
                GetActiveGroup().bfq(IsRightDown());
                GetControl().Invalidate(GetActiveGroup().drm);
            }
        }

        if (GetActiveCell() != null)
        {
            // Staying on the same cell only sends a move notification. Entering a new cell sets
            // hover, notifies it and repaints its bounds.
            if (GetActiveCell() == GetLastCell())
            {
                GetActiveCell().__ne2871cac033f02e60ad1cb9d(mouseEventArgs_0);
            }
            else
            {
                GetActiveCell().cwg(true);
                GetActiveCell().__neceae428c1fa30735bc1b807(mouseEventArgs_0);
                GetControl().Invalidate(GetActiveCell().Bounds);
            }
        }

        if (GetActiveItem() != null)
        {
            if (GetActiveItem() == GetLastItem())
            {
                GetActiveItem().__n3b71844d4315c2f09e16f981(mouseEventArgs_0);
            }
            else
            {
                GetActiveItem().SetHovered(true);
                GetActiveItem().__n4d1dcc10a94c86f1e8176dcd(mouseEventArgs_0);
                GetControl().Invalidate(GetActiveItem().Bounds);
            }
        }

        if (GetSecondaryItem() != null)
        {
            if (GetSecondaryItem() == GetLastItemAlt())
            {
                GetSecondaryItem().__n3b71844d4315c2f09e16f981(mouseEventArgs_0);
                return;
            }

            GetSecondaryItem().SetHovered(true);
            GetSecondaryItem().__n4d1dcc10a94c86f1e8176dcd(mouseEventArgs_0);
            GetControl().Invalidate(Rectangle.Intersect(GetActiveItem().Bounds, GetSecondaryItem().Bounds));
        }
    }

    /// <summary>
    /// Recomputes the group, cell, item and nested handle under the point. The previous ones are
    /// moved into the last values that OnMouseMove uses for leave notifications. Everything is
    /// cleared first, so anything not found stays null.
    /// </summary>
    internal void HitTest(Point pointF_0) // at point
    {
        // Remember the previous state and reset the current one.
        SetLastGroup(GetActiveGroup());
        SetLastCell(GetActiveCell());
        SetLastItem(GetActiveItem());
        SetLastItemAlt(GetSecondaryItem());
        SetActiveGroup(null);
        SetLeftDown(false);
        SetRightDown(false);
        SetActiveCell(null);
        SetActiveItem(null);
        SetSecondaryItem(null);

        // The first group that contains the point wins.
        if (GetPrimaryGroup() != null)
        {
            // A primary group, when set, is the only group tested. If the point lies outside it,
            // no group is active even when another group contains the point.
            if (GetPrimaryGroup().Bounds.Contains(pointF_0))
            {
                SetActiveGroup(GetPrimaryGroup());
            }
        }
        else
        {
            // Otherwise the first group in list order that contains the point wins.
            foreach (HostComponent group in GetGroups())
            {
                if (group.Bounds.Contains(pointF_0))
                {
                    SetActiveGroup(group);
                    break;
                }
            }
        }

        if (GetActiveGroup() != null)
        {
            SetLeftDown(GetActiveGroup().drn && GetActiveGroup().dro.Contains(pointF_0));
            SetRightDown(GetActiveGroup().drj && GetActiveGroup().drm.Contains(pointF_0));
        }

        // When the point lies in either group region, cells and items are not tested and stay
        // null.
        if (IsAnyButtonDown() == false)
        {
            // A hover cell, when set, is the only cell tested, in the same way as the primary
            // group above.
            if (GetHoverCell() != null)
            {
                if (GetHoverCell().Bounds.Contains(pointF_0))
                {
                    SetActiveCell(GetHoverCell());
                }
            }
            else
            {
                foreach (Alignment ring in GetCells())
                {
                    if (ring.Bounds.Contains(pointF_0))
                    {
                        SetActiveCell(ring);
                        break;
                    }
                }
            }

            IEnumerable<HoverTip> featureCollection = GetItems();
            if (GetItemSource() != null)
            {
                featureCollection = GetItemSource();
            }

            // The first item in collection order that passes the filter and contains the point
            // wins.
            foreach (HoverTip feature in featureCollection)
            {
                if (feature.Group == null || !feature.Group.dvb || GetControl() is ItemPanel)
                {
                    if (feature.Bounds.Contains(pointF_0))
                    {
                        SetActiveItem(feature);
                        break;
                    }
                }
            }

            // Check nested items.
            ContainerItem iFeatureHasHandles = GetActiveItem() as ContainerItem;
            INestedItem sizableFeature = GetActiveItem() as INestedItem;
            // Only an active item that is a ContainerItem can yield a secondary item. Each handle
            // is clipped to the nested bounds when the item is also an INestedItem, and to the
            // item's own bounds otherwise, so a handle lying outside them is never hit.
            if (iFeatureHasHandles != null)
            {
                Rectangle bounds =
                    sizableFeature != null
                        ? sizableFeature.TrackBounds
                        : GetActiveItem().Bounds;
                // There is no break here. Unlike groups, cells and items, the last handle that
                // contains the point wins.
                foreach (HoverTip handle in iFeatureHasHandles.GetItems())
                {
                    Rectangle handleBounds = handle.Bounds;
                    handleBounds.Intersect(bounds);
                    if (handleBounds.Contains(pointF_0))
                    {
                        SetSecondaryItem(handle);
                    }
                }
            }
        }
    }

    private void UnhookEvents() // Unhook dial from event driven drawing.
    {
        // Removal with new delegates works because delegates with the same target and method
        // compare equal. Removing a handler that is not attached does nothing, so calling this
        // again does not throw.
        GetControl().MouseMove -= new MouseEventHandler(OnMouseMove);
        GetControl().MouseLeave -= new EventHandler(OnMouseLeave);
        GetControl().MouseDown -= new MouseEventHandler(OnMouseDown);
        GetControl().MouseUp -= new MouseEventHandler(OnMouseUp);
        GetControl().MouseClick -= new MouseEventHandler(OnMouseClick);
        GetControl().MouseDoubleClick -= new MouseEventHandler(OnMouseDoubleClick);
    }

    // Public Methods (3) 

    /// <summary>
    ///     Enable feature event responses. This is the default state.
    /// </summary>
    public void Resume()
    {
        // Suspension only makes the handlers return early. The events stay hooked and the hit-test
        // state is left as it was.
        suspended = false;
    }

    /// <summary>
    ///     Disable feature event responses.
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
        // Every handler checks this flag on entry, so events are ignored from this point on.
        disposed = true;
        UnhookEvents();
    }

    #endregion Methods 
}
