/*
 * Holds small colour sets and the item list, paint context and popup event data for a ribbon-style
 * UI. The colour classes store colours through overloaded get/set method pairs. DataSource keeps a
 * list of HoverTip items, hands its owner, group and panel to each item added through AddItem or
 * the IList paths, and measures and moves items by their Bounds. PaintContext bundles what a paint
 * pass needs. RibbonPopupEventArgs can wrap another PopupEventArgs so that cancelling one also
 * cancels the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// Normal, hover and pressed colours for one element, read and written through overloaded method
/// pairs; a colour that was never set stays Color.Empty.
/// </summary>
internal sealed class ColorTriplet
{
    private Color _normal;
    private Color _hover;
    private Color _pressed;

    /// <summary>Gets the normal color.</summary>
    public Color NormalColor()
    {
        return this._normal;
    }

    /// <summary>Sets the normal color.</summary>
    public void NormalColor(Color value)
    {
        this._normal = value;
    }

    /// <summary>Gets the hover color.</summary>
    public Color HoverColor()
    {
        return this._hover;
    }

    /// <summary>Sets the hover color.</summary>
    public void HoverColor(Color value)
    {
        this._hover = value;
    }

    /// <summary>Gets the pressed color.</summary>
    public Color PressedColor()
    {
        return this._pressed;
    }

    /// <summary>Sets the pressed color.</summary>
    public void PressedColor(Color value)
    {
        this._pressed = value;
    }
}


/// <summary>
/// Light and dark colour pair; a colour that was never set stays Color.Empty.
/// </summary>
internal sealed class ColorPair3
{
    private Color _light;
    private Color _dark;

    /// <summary>Gets the light color.</summary>
    public Color LightColor()
    {
        return this._light;
    }

    /// <summary>Sets the light color.</summary>
    public void LightColor(Color value)
    {
        this._light = value;
    }

    /// <summary>Gets the dark color.</summary>
    public Color DarkColor()
    {
        return this._dark;
    }

    /// <summary>Sets the dark color.</summary>
    public void DarkColor(Color value)
    {
        this._dark = value;
    }
}


/// <summary>
/// Item list for a group. The designer's collection editor adds through IList, so those paths also
/// go through AddItem and give each item this list's owner, group and panel.
/// </summary>
[Editor("System.Windows.Forms.RibbonItemCollectionEditor", typeof(System.Drawing.Design.UITypeEditor))]
internal class DataSource : List<HoverTip>, IList
{
    /// <summary>
    /// The owner, panel and group are set only by SetRenderer, SetPanel and SetGroup, and stay null
    /// until then; AddItem passes the current values to each new item.
    /// </summary>
    private Anchor _owner;
    private HostComponent _panel;
    private Alignment _group;
    #region Identity
    /// <summary>
    /// Gets the owner associated with this instance.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Anchor Owner
    {
        get { return _owner; }
    }

    /// <summary>
    /// Gets the group alignment associated with this instance.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Alignment Group
    {
        get { return _group; }
    }

    /// <summary>
    /// Gets the panel associated with this instance.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public HostComponent Panel
    {
        get { return _panel; }
    }

    /// <summary>
    /// Links the item to this list's owner, group and panel before appending it.
    /// List&lt;HoverTip&gt;.Add and Insert, called directly, leave the item's links unchanged.
    /// </summary>
    public virtual void AddItem(HoverTip item)
    {
        item.SetRenderer(this.Owner);
        item.SetGroup(this.Group);
        item.SetPanel(this.Panel);
        Add(item);
    }

    /// <summary>
    /// Sets the links on every item first, then appends them all in their enumeration order.
    /// </summary>
    public virtual void AddItem(IEnumerable<HoverTip> items)
    {
        foreach (HoverTip item in items)
        {
            item.SetRenderer(this.Owner);
            item.SetGroup(this.Group);
            item.SetPanel(this.Panel);
        }
        AddRange(items);
    }

    /// <summary>
    /// Links the item, then inserts it at index; List.Insert accepts an index from 0 to Count.
    /// </summary>
    public virtual void AddItem(int index, HoverTip item)
    {
        item.SetRenderer(this.Owner);
        item.SetGroup(this.Group);
        item.SetPanel(this.Panel);
        Insert(index, item);
    }
    #endregion

    #region Implementation
    /// <summary>
    /// Smallest left edge among the items of collection. The early return of 0 tests this list's
    /// Count, not the collection's.
    /// </summary>
    internal int MinLeft(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int left = int.MaxValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.X < left)
                left = item.Bounds.X;
        }

        return left;
    }

    /// <summary>
    /// Largest right edge among the items of collection; hidden items count here, unlike in the
    /// parameterless MaxRight.
    /// </summary>
    internal int MaxRight(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int right = int.MinValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.Right > right)
                right = item.Bounds.Right;
        }

        return right;
    }

    internal int MinTop(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int top = int.MaxValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.Y < top)
                top = item.Bounds.Y;
        }

        return top;
    }

    internal int MaxBottom(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int bottom = int.MinValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.Bottom > bottom)
                bottom = item.Bounds.Bottom;
        }

        return bottom;
    }

    /// <summary>
    /// Horizontal extent of collection, e.g. items spanning X 10 to 60 give 50.
    /// </summary>
    internal int GetWidth(IEnumerable<HoverTip> collection)
    {
        return this.MaxRight(collection) - this.MinLeft(collection);
    }

    internal int GetHeight(IEnumerable<HoverTip> collection)
    {
        return this.MaxBottom(collection) - this.MinTop(collection);
    }

    /// <summary>
    /// Smallest rectangle that encloses every item of collection.
    /// </summary>
    internal Rectangle GetBounds(IEnumerable<HoverTip> collection)
    {
        return Rectangle.FromLTRB(MinLeft(collection), MinTop(collection), MaxRight(collection), MaxBottom(collection));
    }

    /// <summary>
    /// Counts every item, visible or not, while MaxRight and MaxBottom skip hidden ones. Example:
    /// items at X 10 and X 40, both 20 wide, with the second hidden, give MinLeft 10 and MaxRight
    /// 30.
    /// </summary>
    internal int MinLeft()
    {
        if (this.Count == 0)
            return 0;

        int left = int.MaxValue;

        foreach (HoverTip item in this)
        {
            if (item.Bounds.X < left)
                left = item.Bounds.X;
        }

        return left;
    }

    internal int MaxRight()
    {
        if (this.Count == 0)
            return 0;

        int right = int.MinValue;

        foreach (HoverTip item in this)
        {
            // We only interested in visible items
            if (item.Visible)
            {
                if (item.Bounds.Right > right)
                    right = item.Bounds.Right;
            }
        }

        // No visible item raised right above its start value, so the result falls back to 0 rather
        // than int.MinValue.
        if (right == int.MinValue)
            right = 0;

        return right;
    }

    internal int MinTop()
    {
        if (this.Count == 0)
            return 0;

        int top = int.MaxValue;

        foreach (HoverTip item in this)
        {
            if (item.Bounds.Y < top)
                top = item.Bounds.Y;
        }

        return top;
    }

    internal int MaxBottom()
    {
        if (this.Count == 0)
            return 0;

        int bottom = int.MinValue;

        foreach (HoverTip item in this)
        {
            // We only interested in visible items
            if (item.Visible)
            {
                if (item.Bounds.Bottom > bottom)
                    bottom = item.Bounds.Bottom;
            }
        }

        // Same fallback as MaxRight: with no visible item the bottom is 0.
        if (bottom == int.MinValue)
            bottom = 0;

        return bottom;
    }

    /// <summary>
    /// Width of the whole list, from the leftmost item of any visibility to the rightmost visible
    /// edge.
    /// </summary>
    internal int GetWidth()
    {
        return this.MaxRight() - this.MinLeft();
    }

    internal int GetHeight()
    {
        return this.MaxBottom() - this.MinTop();
    }

    internal Rectangle GetBounds()
    {
        return Rectangle.FromLTRB(MinLeft(), MinTop(), MaxRight(), MaxBottom());
    }

    internal void LayoutItems(Point pt)
    {
        this.LayoutItems(this, pt);
    }

    /// <summary>
    /// Moves the whole collection as a block so that its bounding box's top-left corner lands on
    /// pt, keeping each item's offset from that corner. The bounds are taken once before any item
    /// moves, because moving items would change them. Example: bounds left 10, item X 25 and pt.X
    /// 100 give a new X of 115.
    /// </summary>
    internal void LayoutItems(IEnumerable<HoverTip> collection, Point pt)
    {
        // Get the items bounding rectangle
        Rectangle bounds = GetBounds(collection);

        // Move each item by the correct offset
        foreach (HoverTip item in collection)
        {
            // Calculate relative offset between item and bounding rectangle
            int itemX = item.Bounds.X - bounds.Left;
            int itemY = item.Bounds.Y - bounds.Top;

            // Update to final position
            item.SetBounds(new Rectangle(new Point(pt.X + itemX, pt.Y + itemY), item.Bounds.Size));
        }
    }

    internal void CenterItems(Rectangle rect)
    {
        CenterItems(this, rect);
    }

    internal void AlignItemsLeft(Rectangle rect)
    {
        AlignItemsLeft(this, rect);
    }

    internal void AlignItemsTop(Rectangle rect)
    {
        AlignItemsTop(this, rect);
    }

    /// <summary>
    /// The centring offset uses the width and height of the whole list, not of collection. Integer
    /// division rounds toward zero, e.g. rect left 0, width 100 and content width 45 give x = 27.
    /// </summary>
    internal void CenterItems(IEnumerable<HoverTip> collection, Rectangle rect)
    {
        int x = rect.Left + (rect.Width - this.GetWidth()) / 2;
        int y = rect.Top + (rect.Height - this.GetHeight()) / 2;
        LayoutItems(collection, new Point(x, y));
    }

    /// <summary>
    /// Leaves the horizontal position at the collection's current left edge and centres it
    /// vertically in rect.
    /// </summary>
    internal void AlignItemsLeft(IEnumerable<HoverTip> collection, Rectangle rect)
    {
        int x = this.MinLeft(collection);
        int y = rect.Top + (rect.Height - this.GetHeight(collection)) / 2;
        LayoutItems(collection, new Point(x, y));
    }

    /// <summary>
    /// Centres the collection horizontally in rect and leaves its vertical position at its current
    /// top.
    /// </summary>
    internal void AlignItemsTop(IEnumerable<HoverTip> collection, Rectangle rect)
    {
        int x = rect.Left + (rect.Width - this.GetWidth(collection)) / 2;
        int y = this.MinTop(collection);
        LayoutItems(collection, new Point(x, y));
    }

    /// <summary>
    /// Stores the owner for items added later and passes it on at once to every item already in the
    /// list.
    /// </summary>
    internal void SetRenderer(Anchor owner)
    {
        _owner = owner;
        foreach (HoverTip item in this)
            item.SetRenderer(owner);
    }

    internal void SetPanel(HostComponent panel)
    {
        _panel = panel;
        foreach (HoverTip item in this)
            item.SetPanel(panel);
    }

    internal void SetGroup(Alignment group)
    {
        _group = group;
        foreach (HoverTip item in this)
            item.SetGroup(group);
    }
    #endregion

    #region IList
    /// <summary>
    /// Lets the designer's collection editor add items through the normal linking path. It returns
    /// the appended item's index, Count - 1, or -1 when the object is not a HoverTip, in which case
    /// nothing is added.
    /// </summary>
    int IList.Add(object item)
    {
        HoverTip typedItem = item as HoverTip;

        if (typedItem != null)
        {
            AddItem(typedItem);
            return Count - 1;
        }
        else
            return -1;
    }

    /// <summary>
    /// Objects that are not HoverTip items are ignored without an error.
    /// </summary>
    void IList.Insert(int index, object item)
    {
        HoverTip typedItem = item as HoverTip;

        if (typedItem != null)
            AddItem(index, typedItem);
    }
    #endregion
}

/// <summary>
/// Border, fill and text colours, each read and written through an overloaded method pair.
/// </summary>
internal sealed class TabColors
{
    private Color _border;
    private Color _fill;
    private Color _text;
    public Color BorderColor() { return _border; }
    public void BorderColor(Color value) { _border = value; }
    public Color FillColor() { return _fill; }
    public void FillColor(Color value) { _fill = value; }
    public Color TextColor() { return _text; }
    public void TextColor(Color value) { _text = value; }
}

/// <summary>
/// Event data carrying what a paint pass needs: owner, graphics, clip area, owning control and
/// an optional state object.
/// </summary>
internal sealed class PaintContext : EventArgs
{
    /// <summary>
    /// Fills every field through its setter method; any argument may be null, because nothing here
    /// checks it.
    /// </summary>
    public PaintContext(Anchor owner, Graphics graphics, Rectangle bounds, Control control, object state)
    {
        Owner(owner);
        Graphics(graphics);
        ClipRectangle(bounds);
        OwnerControl(control);
        State(state);
    }

    private object _state;
    private Anchor _owner;
    private Graphics _graphics;
    private Rectangle _bounds;
    private Control _control;

    /// <summary>
    /// Gets the state object associated with the context.
    /// </summary>
    public object State()
    {
        return _state;
    }
    public void State(object value)
    {
        _state = value;
    }

    /// <summary>
    /// Gets the owner associated with the context.
    /// </summary>
    public Anchor Owner()
    {
        return _owner;
    }
    public void Owner(Anchor value)
    {
        _owner = value;
    }

    /// <summary>
    /// Gets the graphics instance used for drawing.
    /// </summary>
    public Graphics Graphics()
    {
        return _graphics;
    }
    public void Graphics(Graphics value)
    {
        _graphics = value;
    }

    /// <summary>
    /// Gets the clipping rectangle.
    /// </summary>
    public Rectangle ClipRectangle()
    {
        return _bounds;
    }
    public void ClipRectangle(Rectangle value)
    {
        _bounds = value;
    }

    /// <summary>
    /// Gets the control that owns the drawing.
    /// </summary>
    public Control OwnerControl()
    {
        return _control;
    }
    public void OwnerControl(Control value)
    {
        _control = value;
    }
}

/// <summary>
/// Popup event data bound to an IPopupOwner and possibly wrapping the PopupEventArgs it was built
/// from.
/// </summary>
internal sealed class RibbonPopupEventArgs : PopupEventArgs
{
    private IPopupOwner _owner;
    private PopupEventArgs _createArgs;

    /// <summary>
    /// With no source args, the owner's control is both the associated window and the control, the
    /// popup is not a balloon, and the size is (-1, -1).
    /// </summary>
    public RibbonPopupEventArgs(IPopupOwner owner) :
        base(owner.SelfControl(), owner.SelfControl(), false, new Size(-1, -1))
    {
        _owner = owner;
    }

    /// <summary>
    /// Copies the window, control, balloon flag and size from e, and keeps e so that cancellation
    /// reaches it.
    /// </summary>
    public RibbonPopupEventArgs(IPopupOwner owner, PopupEventArgs e) :
        base(e.AssociatedWindow, e.AssociatedControl, e.IsBalloon, e.ToolTipSize)
    {
        _owner = owner;
        _createArgs = e;
    }

    public IPopupOwner Owner()
    {
        return _owner;
    }

    /// <summary>
    /// Reads the wrapped args' Cancel when they exist, so a cancel set on them directly is also
    /// seen. Otherwise it reads this object's own flag.
    /// </summary>
    public bool GetCancelled()
    {
        if (_createArgs != null)
            return _createArgs.Cancel;

        return this.Cancel;
    }

    /// <summary>
    /// Writes the wrapped args, when there are any, and this object, so both report the same value
    /// afterwards.
    /// </summary>
    public void SetCancel(bool value)
    {
        if (_createArgs != null)
            _createArgs.Cancel = value;

        this.Cancel = value;
    }
}
