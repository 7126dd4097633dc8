using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// Holds one colour for each of three interaction states. Each value is read and written through a
/// pair of methods rather than a property, and stays at its default until it is set.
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
/// Holds a light and a dark colour, read and written through get and set method pairs.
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
/// go through AddItem and give each item this list's renderer, group and panel.
/// </summary>
[Editor("System.Windows.Forms.RibbonItemCollectionEditor", typeof(System.Drawing.Design.UITypeEditor))]
internal class DataSource : List<HoverTip>, IList
{
    private Anchor _renderer;
    private HostComponent _panel;
    private Alignment _group;
    #region Identity
    /// <summary>
    /// Gets the renderer associated with this instance.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Anchor Renderer
    {
        get { return _renderer; }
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

    public virtual void AddItem(HoverTip item)
    {
        item.SetRenderer(this.Renderer);
        item.SetGroup(this.Group);
        item.SetPanel(this.Panel);
        Add(item);
    }

    /// <summary>
    /// Items is enumerated twice, once to set the context and once by AddRange, so it must yield
    /// the same items both times.
    /// </summary>
    public virtual void AddItem(IEnumerable<HoverTip> items)
    {
        foreach (HoverTip item in items)
        {
            item.SetRenderer(this.Renderer);
            item.SetGroup(this.Group);
            item.SetPanel(this.Panel);
        }
        AddRange(items);
    }

    public virtual void AddItem(int index, HoverTip item)
    {
        item.SetRenderer(this.Renderer);
        item.SetGroup(this.Group);
        item.SetPanel(this.Panel);
        Insert(index, item);
    }
    #endregion

    #region Implementation
    /// <summary>
    /// Returns 0 only when this list is empty. Otherwise the scan starts from int.MaxValue so the
    /// first item's X always replaces it.
    /// </summary>
    internal int MinLeft(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int off = int.MaxValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.X < off)
                off = item.Bounds.X;
        }

        return off;
    }

    internal int MaxRight(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int off = int.MinValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.Right > off)
                off = item.Bounds.Right;
        }

        return off;
    }

    internal int MinTop(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int off = int.MaxValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.Y < off)
                off = item.Bounds.Y;
        }

        return off;
    }

    internal int MaxBottom(IEnumerable<HoverTip> collection)
    {
        if (this.Count == 0)
            return 0;

        int off = int.MinValue;

        foreach (HoverTip item in collection)
        {
            if (item.Bounds.Bottom > off)
                off = item.Bounds.Bottom;
        }

        return off;
    }

    /// <summary>
    /// For example, items spanning X 10 to 90 give a width of 80.
    /// </summary>
    internal int GetWidth(IEnumerable<HoverTip> collection)
    {
        int width = this.MaxRight(collection) - this.MinLeft(collection);
        return width;
    }

    internal int GetHeight(IEnumerable<HoverTip> collection)
    {
        int height = this.MaxBottom(collection) - this.MinTop(collection);
        return height;
    }

    internal Rectangle GetBounds(IEnumerable<HoverTip> collection)
    {
        return Rectangle.FromLTRB(MinLeft(collection), MinTop(collection), MaxRight(collection), MaxBottom(collection));
    }

    /// <summary>
    /// Unlike MaxRight and MaxBottom, hidden items count here.
    /// </summary>
    internal int MinLeft()
    {
        if (this.Count == 0)
            return 0;

        int off = int.MaxValue;

        foreach (HoverTip item in this)
        {
            if (item.Bounds.X < off)
                off = item.Bounds.X;
        }

        return off;
    }

    /// <summary>
    /// Only visible items count. When every item is hidden the result falls back to 0 instead of
    /// int.MinValue.
    /// </summary>
    internal int MaxRight()
    {
        if (this.Count == 0)
            return 0;

        int off = int.MinValue;

        foreach (HoverTip item in this)
        {
            // We only interested in visible items
            if (item.Visible)
            {
                if (item.Bounds.Right > off)
                    off = item.Bounds.Right;
            }
        }

        if (off == int.MinValue)
            off = 0;

        return off;
    }

    internal int MinTop()
    {
        if (this.Count == 0)
            return 0;

        int off = int.MaxValue;

        foreach (HoverTip item in this)
        {
            if (item.Bounds.Y < off)
                off = item.Bounds.Y;
        }

        return off;
    }

    /// <summary>
    /// Same rule as MaxRight: hidden items are skipped, and 0 is returned when none are visible.
    /// </summary>
    internal int MaxBottom()
    {
        if (this.Count == 0)
            return 0;

        int off = int.MinValue;

        foreach (HoverTip item in this)
        {
            // We only interested in visible items
            if (item.Visible)
            {
                if (item.Bounds.Bottom > off)
                    off = item.Bounds.Bottom;
            }
        }

        if (off == int.MinValue)
            off = 0;

        return off;
    }

    internal int GetWidth()
    {
        int width = this.MaxRight() - this.MinLeft();
        return width;
    }

    internal int GetHeight()
    {
        int height = this.MaxBottom() - this.MinTop();
        return height;
    }

    internal Rectangle GetBounds()
    {
        return Rectangle.FromLTRB(MinLeft(), MinTop(), MaxRight(), MaxBottom());
    }

    internal void LayoutItems(Point pt)
    {
        this.LayoutItems((IEnumerable<HoverTip>)this, pt);
    }

    /// <summary>
    /// Moves the whole set so its bounding box's top left lands on pt, keeping each item's offset
    /// within the set. For example, with bounds at (20,30), an item at (25,40) and pt (100,0), the
    /// item goes to (105,10).
    /// </summary>
    internal void LayoutItems(IEnumerable<HoverTip> collection, Point pt)
    {
        // Get the items bounding rectangle
        Rectangle items = GetBounds(collection);

        // Move each item by the correct offset
        foreach (HoverTip item in collection)
        {
            // Calculate relative offset between item and bounding rectangle
            int itemX = item.Bounds.X - items.Left;
            int itemY = item.Bounds.Y - items.Top;

            // Update to final position
            item.SetBounds(new Rectangle(new Point(pt.X + itemX, pt.Y + itemY), item.Bounds.Size));
        }
    }

    internal void CenterItems(Rectangle rect)
    {
        CenterItems((IEnumerable<HoverTip>)this, rect);
    }

    internal void AlignItemsLeft(Rectangle rect)
    {
        AlignItemsLeft((IEnumerable<HoverTip>)this, rect);
    }

    internal void AlignItemsTop(Rectangle rect)
    {
        AlignItemsTop((IEnumerable<HoverTip>)this, rect);
    }

    /// <summary>
    /// The offset uses this list's width and height. For example, a rect at Left 0 with Width 100
    /// and a width of 60 gives x = 20. If the items are wider than rect, x lands left of rect.Left.
    /// </summary>
    internal void CenterItems(IEnumerable<HoverTip> collection, Rectangle rect)
    {
        int x = rect.Left + (rect.Width - this.GetWidth()) / 2;
        int y = rect.Top + (rect.Height - this.GetHeight()) / 2;
        LayoutItems(collection, new Point(x, y));
    }

    /// <summary>
    /// Keeps the current left edge and centres vertically within rect.
    /// </summary>
    internal void AlignItemsLeft(IEnumerable<HoverTip> collection, Rectangle rect)
    {
        int x = this.MinLeft(collection);
        int y = rect.Top + (rect.Height - this.GetHeight(collection)) / 2;
        LayoutItems(collection, new Point(x, y));
    }

    /// <summary>
    /// Keeps the current top edge and centres horizontally within rect.
    /// </summary>
    internal void AlignItemsTop(IEnumerable<HoverTip> collection, Rectangle rect)
    {
        int x = rect.Left + (rect.Width - this.GetWidth(collection)) / 2;
        int y = this.MinTop(collection);
        LayoutItems(collection, new Point(x, y));
    }

    /// <summary>
    /// The value is stored so that later AddItem calls pass it on, and it is also pushed to every
    /// item already in the list.
    /// </summary>
    internal void SetRenderer(Anchor renderer)
    {
        _renderer = renderer;
        foreach (HoverTip item in this)
            item.SetRenderer(renderer);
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
    /// Objects that are not HoverTip are not added, and -1 is returned. Because AddItem appends,
    /// Count - 1 is the new index.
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
    /// Objects that are not HoverTip are ignored without an error.
    /// </summary>
    void IList.Insert(int index, object item)
    {
        HoverTip typedItem = item as HoverTip;

        if (typedItem != null)
            AddItem(index, typedItem);
    }
    #endregion
}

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
/// Event data carrying what a paint pass needs: renderer, graphics, clip area, owning control and
/// an optional state object.
/// </summary>
internal sealed class PaintContext : EventArgs
{
    public PaintContext(Anchor renderer, Graphics graphics, Rectangle bounds, Control control, object state)
    {
        Renderer(renderer);
        Graphics(graphics);
        ClipRectangle(bounds);
        OwnerControl(control);
        State(state);
    }

    private object _state;
    private Anchor _renderer;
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
    /// Gets the renderer associated with the context.
    /// </summary>
    public Anchor Renderer()
    {
        return _renderer;
    }
    public void Renderer(Anchor value)
    {
        _renderer = value;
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

internal sealed class RibbonButton : BindableComponent
{
    private string _description;
    private Rectangle _textBounds;
    /// <summary>
    /// Initialize a new instance of the RibbonButton.
    /// </summary>
    public RibbonButton()
    {
        // Only this constructor sets the large size mode and 10 pixels of padding on every side.
        // The constructor that takes an image does not chain here.
        SizeMode = RibbonSizeMode.Large;
        SetPadding(new Padding(10));
    }

    /// <summary>
    /// Initialize a new instance of the RibbonButton.
    /// </summary>
    /// <param name="image">Image for context display.</param>
    /// <param name="text">Text for the main caption.</param>
    /// <param name="description">Description that appears below caption.</param>
    public RibbonButton(Image image, string text, string description)
    {
        this.Image = image;
        this.Text = text;
        this.Description = description;
    }

    /// <summary>
    /// Gets and sets the bounding area for the description text.
    /// </summary>
    public Rectangle TextBounds()
    {
        return _textBounds;
    }
    public void TextBounds(Rectangle value)
    {
        _textBounds = value;
    }

    /// <summary>
    /// Gets or sets the image associated with the item.
    /// </summary>
    public override Image Image
    {
        get { return base.Image; }
        set
        {
            base.Image = value;
            // The thumbnail always follows the main image.
            ThumbnailImage = value;
        }
    }

    /// <summary>
    /// Gets or sets the thumbnail image associated with the item.
    /// </summary>
    [Browsable(false)]
    public override Image ThumbnailImage
    {
        get { return base.ThumbnailImage; }
        set { base.ThumbnailImage = value; }
    }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    [DefaultValue((string)null)]
    public string Description
    {
        get { return _description; }

        set { _description = value; }
    }

    protected override void RenderContent(ItemPaintArgs ptg)
    {
        // In drop-down mode the bold caption is drawn in the MyCaption area and the description in
        // TextBounds. Both use one StringFormat that is vertically centred and near aligned.
        if (ptg.GetMode() == ItemMode.DropDown)
        {
            StringFormat topLeft = new StringFormat();
            topLeft.LineAlignment = StringAlignment.Center;
            topLeft.Alignment = StringAlignment.Near;
            Ribbon.TextHandler.DoContent(new ShapeElement(Ribbon, ptg.GetGraphics(), ptg.GetTarget(), this, MyCaption, Text, Color.Empty, FontStyle.Bold, topLeft));
            topLeft.Alignment = StringAlignment.Near;
            Ribbon.TextHandler.DoContent(new ShapeElement(Ribbon, ptg.GetGraphics(), ptg.GetTarget(), this, TextBounds(), Description, topLeft));
        }
        else
            base.RenderContent(ptg);
    }

    public override Size MeasureSize(object component, LayoutContext context)
    {
        // Hidden items take no space outside design mode. The zero size is also recorded as Last.
        if (!Visible && !Ribbon.IsDesignMode())
        {
            SetLast(new Size(0, 0));
            return Last;
        }

        Size size = base.MeasureSize(component, context);

        // Use fixed size
        size.Height = 52;

        SetLast(size);
        return size;
    }

    internal override Rectangle ArrangeBounds(ItemMode mode, Rectangle rect)
    {
        // TextBounds first takes the full rectangle so that it keeps the full bottom edge. The
        // caption is then cut to 20 pixels and the description gets the rest. For example,
        // (0,0,100,52) gives a caption of (0,0,100,20) and TextBounds of LTRB(0,20,100,52).
        Rectangle newrect = base.ArrangeBounds(mode, rect);
        TextBounds(newrect);
        newrect.Height = 20;
        TextBounds(Rectangle.FromLTRB(TextBounds().Left, newrect.Bottom, TextBounds().Right, TextBounds().Bottom));
        return newrect;
    }
}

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

internal sealed class RibbonPopupEventArgs : PopupEventArgs
{
    private IPopupOwner _owner;
    private PopupEventArgs _createArgs;

    public RibbonPopupEventArgs(IPopupOwner owner) :
        base((IWin32Window)owner.SelfControl(), (Control)owner.SelfControl(), false, new Size(-1, -1))
    {
        _owner = owner;
    }

    /// <summary>
    /// Wraps the args of an existing popup event so that cancelling through this object also
    /// reaches the original.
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
    /// The wrapped args decide the result when present.
    /// </summary>
    public bool GetCancelled()
    {
        if (_createArgs != null)
            return _createArgs.Cancel;

        return this.Cancel;
    }

    /// <summary>
    /// The value is written to both the wrapped args and this instance, so either one reports it.
    /// </summary>
    public void SetCancel(bool value)
    {
        if (_createArgs != null)
            _createArgs.Cancel = value;

        this.Cancel = value;
    }
}
