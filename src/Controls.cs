/*
 * Builds WinForms pieces for custom popups, borderless windows and compact item groups. PanelBase
 * puts itself inside a FlatDropDown when ShowDropDown is called. It passes the drop-down's
 * Opening, Closing and Closed notifications to handlers added through its Add and Remove methods,
 * stays registered with EventRegistry while open, and clips the drop-down to a rounded shape when
 * it paints. BorderlessForm hands window messages and painting to a FormChromeHandler and changes
 * its window style according to FeatureFlags. StyledComponent measures, places and draws its
 * CompactLayoutHandler children in one compact row and passes group, renderer, panel and mode
 * settings down to them, while StyleSettings holds a color scheme, a renderer and a menu font.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

/// <summary>
/// An opaque control that cannot be selected and is shown as the only item of a FlatDropDown
/// created on first use; its corner radius starts at 3.
/// </summary>
[ToolboxItem(false)]
class PanelBase : System.Windows.Forms.Control {
    /// <summary>
    /// Null until the first ShowDropDown, then reused by every later show, close and paint.
    /// </summary>
    private FlatDropDown dropDown;
    private int cornerRadius;
    /// <summary>
    /// Each handler list is null while empty and changes only through the matching Add or Remove
    /// method.
    /// </summary>
    private EventHandler shown;
    private EventHandler closed;
    private ToolStripDropDownClosingEventHandler closing;
    private CancelEventHandler opening;
    public PanelBase() {
        SetStyle(ControlStyles.Opaque, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.Selectable, false);
        SetCornerRadius(3);
    }
    /// <summary>
    /// Reads the list, builds a combined copy, and CompareExchange stores it only if the field
    /// still holds the list that was read. If another thread changed it first, the loop retries
    /// with the value CompareExchange returned, so no concurrent addition is lost.
    /// </summary>
    public void AddShown(EventHandler handler) {
        EventHandler current = shown;
        while (true) {
            EventHandler previous = current;
            EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref shown, combined, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    /// <summary>
    /// Delegate.Remove drops the last occurrence of the handler. It leaves the list unchanged when
    /// the handler is absent and yields null when the only handler is removed. The same
    /// compare-and-retry loop as AddShown publishes the result.
    /// </summary>
    public void RemoveShown(EventHandler handler) {
        EventHandler current = shown;
        while (true) {
            EventHandler previous = current;
            Delegate remaining = Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref shown, (EventHandler)remaining, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    /// <summary>
    /// Same compare-and-retry update as AddShown, applied to the closed list.
    /// </summary>
    public void AddClosed(EventHandler handler) {
        EventHandler current = closed;
        while (true) {
            EventHandler previous = current;
            EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref closed, combined, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    /// <summary>
    /// Same compare-and-retry removal as RemoveShown, applied to the closed list.
    /// </summary>
    public void RemoveClosed(EventHandler handler) {
        EventHandler current = closed;
        while (true) {
            EventHandler previous = current;
            Delegate remaining = Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref closed, (EventHandler)remaining, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    /// <summary>
    /// Same compare-and-retry update as AddShown, applied to the closing list.
    /// </summary>
    public void AddClosing(ToolStripDropDownClosingEventHandler handler) {
        ToolStripDropDownClosingEventHandler current = closing;
        while (true) {
            ToolStripDropDownClosingEventHandler previous = current;
            ToolStripDropDownClosingEventHandler combined = (ToolStripDropDownClosingEventHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<ToolStripDropDownClosingEventHandler>(ref closing, combined, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    /// <summary>
    /// Same compare-and-retry removal as RemoveShown, applied to the closing list.
    /// </summary>
    public void RemoveClosing(ToolStripDropDownClosingEventHandler handler) {
        ToolStripDropDownClosingEventHandler current = closing;
        while (true) {
            ToolStripDropDownClosingEventHandler previous = current;
            Delegate remaining = Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<ToolStripDropDownClosingEventHandler>(ref closing, (ToolStripDropDownClosingEventHandler)remaining, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    /// <summary>
    /// Same compare-and-retry update as AddShown, applied to the opening list.
    /// </summary>
    public void AddOpening(CancelEventHandler handler) {
        CancelEventHandler current = opening;
        while (true) {
            CancelEventHandler previous = current;
            CancelEventHandler combined = (CancelEventHandler)Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<CancelEventHandler>(ref opening, combined, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    /// <summary>
    /// Same compare-and-retry removal as RemoveShown, applied to the opening list.
    /// </summary>
    public void RemoveOpening(CancelEventHandler handler) {
        CancelEventHandler current = opening;
        while (true) {
            CancelEventHandler previous = current;
            Delegate remaining = Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange<CancelEventHandler>(ref opening, (CancelEventHandler)remaining, previous);
            if (object.ReferenceEquals(current, previous)) {
                break;
            }
        }
    }
    public int CornerRadius() {
        return cornerRadius;
    }
    /// <summary>
    /// Read only by OnPaint, so a new radius takes effect at the next paint.
    /// </summary>
    public void SetCornerRadius(int value) {
        cornerRadius = value;
    }
    internal FlatDropDown GetDropDown() {
        return dropDown;
    }
    internal void SetDropDown(FlatDropDown value) {
        dropDown = value;
    }
    /// <summary>
    /// The first call wraps this control in a ToolStripControlHost with zero padding and margin, so
    /// the drop-down matches the control exactly. The drop-down's Size is copied only here, so
    /// later size changes to the control are not passed on to it.
    /// </summary>
    public void ShowDropDown(System.Drawing.Point location) {
        if (GetDropDown() == null) {
            ToolStripControlHost host = new ToolStripControlHost(this);
            SetDropDown(new FlatDropDown());
            // AutoClose is decided once, when the drop-down is built. It is true only if
            // DesignContext.Current is non-null at that moment; otherwise the drop-down does not
            // close when focus leaves, and CloseDropDown or another explicit Close is needed.
            GetDropDown().AutoClose = DesignContext.Current != null;
            GetDropDown().Items.Add(host);
            GetDropDown().Padding = System.Windows.Forms.Padding.Empty;
            GetDropDown().Margin = System.Windows.Forms.Padding.Empty;
            host.Padding = System.Windows.Forms.Padding.Empty;
            host.Margin = System.Windows.Forms.Padding.Empty;
            // These handlers are attached only inside the creation block, so showing the drop-down
            // again does not attach them twice.
            GetDropDown().Opening += new System.ComponentModel.CancelEventHandler(this.DropDownOpening);
            GetDropDown().Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.DropDownClosing);
            GetDropDown().Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.DropDownClosed);
            GetDropDown().Size = Size;
        }
        GetDropDown().Show(location);
        // This is paired with EventRegistry.Unregister in OnClosed, which runs when the drop-down closes.
        EventRegistry.Register(this);
        OnShown(System.EventArgs.Empty);
    }
    /// <summary>
    /// The three relays below raise the public handlers with this panel, not the drop-down, as
    /// sender.
    /// </summary>
    private void DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e) {
        OnOpening(e);
    }
    /// <summary>
    /// Overrides should call base so that handlers added with AddOpening are still raised.
    /// </summary>
    protected virtual void OnOpening(System.ComponentModel.CancelEventArgs e) {
        opening?.Invoke(this, e);
    }
    private void DropDownClosing(object sender, System.Windows.Forms.ToolStripDropDownClosingEventArgs e) {
        OnClosing(e);
    }
    private void DropDownClosed(object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e) {
        OnClosed(System.EventArgs.Empty);
    }
    /// <summary>
    /// Does nothing before the first ShowDropDown.
    /// </summary>
    public void CloseDropDown() {
        if (GetDropDown() != null) {
            GetDropDown().Close();
        }
    }
    protected virtual void OnClosing(System.Windows.Forms.ToolStripDropDownClosingEventArgs e) {
        closing?.Invoke(this, e);
    }
    /// <summary>
    /// Overrides must call base, because base both unregisters from EventRegistry and raises the
    /// closed handlers.
    /// </summary>
    protected virtual void OnClosed(System.EventArgs e) {
        EventRegistry.Unregister(this);
        closed?.Invoke(this, e);
    }
    protected virtual void OnShown(System.EventArgs e) {
        shown?.Invoke(this, e);
    }
    /// <summary>
    /// Beyond base.OnPaint, which raises Paint, this only reshapes the drop-down, replacing its
    /// Region on every paint with a rounded rectangle built from the current Size and CornerRadius.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        Region previousRegion;
        // The path is disposed when the using block ends, after the region has been built from it.
        using (GraphicsPath path = LayoutMetrics.CreateRoundedRectangle(new Rectangle(Point.Empty, Size), CornerRadius())) {
            Region pathRegion = new Region(path);
            previousRegion = GetDropDown().Region;
            try {
                GetDropDown().Region = pathRegion;
            } finally {
                // The replaced region is released; the new one stays in use by the drop-down.
                if (previousRegion != null) {
                    previousRegion.Dispose();
                }
            }
        }
    }
    /// <summary>
    /// Create params are read when the handle is created. Changing what DropShadows() returns later
    /// has no effect until the handle is recreated.
    /// </summary>
    protected override CreateParams CreateParams {
        get {
            CreateParams createParams = base.CreateParams;
            if (FeatureFlags.DropShadows()) {
                createParams.ClassStyle |= 131072;
            }
            return createParams;
        }
    }
}

/// <summary>
/// Every window message goes first to the chrome handler, and all form painting is done by it.
/// </summary>
sealed class BorderlessForm : System.Windows.Forms.Form, IBorderlessHost {
    private FormChromeHandler chromeHandler;
    public BorderlessForm() {
        // Borderless setup runs only when BorderlessForms() is true and OpaqueBorderless() is false.
        // In this branch OpaqueBorderless() is false, so Opaque is always cleared here.
        if (FeatureFlags.BorderlessForms() && !FeatureFlags.OpaqueBorderless()) {
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Opaque, FeatureFlags.OpaqueBorderless());
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
        }
        // Created whatever the flags are, so WndProc and OnPaint always have a handler.
        chromeHandler = new FormChromeHandler(this);
    }
    protected override void OnNotifyMessage(Message m) {
        base.OnNotifyMessage(m);
    }
    protected override void WndProc(ref Message m) {
        // When HandleMessage returns true the message counts as consumed and default processing is
        // skipped.
        if (!GetChromeHandler().HandleMessage(ref m)) {
            base.WndProc(ref m);
        }
    }
    protected override CreateParams CreateParams {
        get {
            CreateParams createParams = base.CreateParams;
            if (FeatureFlags.BorderlessForms()) {
                if (!FeatureFlags.OpaqueBorderless()) {
                    // The style bits are added under the same condition as the constructor's
                    // setup: BorderlessForms on and OpaqueBorderless off.
                    createParams.Style |= 917504;
                }
            }
            return createParams;
        }
    }
    protected override void OnPaint(PaintEventArgs e) {
        // base.OnPaint is not called, so Paint event handlers are not raised; PaintForm does all
        // the drawing.
        chromeHandler.PaintForm(this, e);
    }
    public FormChromeHandler GetChromeHandler() {
        return chromeHandler;
    }
}

/// <summary>
/// Groups HoverTip children into one row drawn in compact mode; the group itself never answers hit
/// tests.
/// </summary>
[Designer(typeof(StyleBinder))]
sealed class StyledComponent : HoverTip, ContainerItem, IDesignItem {
    private CompactLayoutHandler children;
    private bool avoidBackgroundDrawing;
    public StyledComponent() {
        children = new CompactLayoutHandler(this);
        avoidBackgroundDrawing = true;
    }
    protected override void Dispose(bool disposing) {
        // Children are disposed only when DesignContext.Current is null; otherwise only the base
        // disposal runs.
        if (disposing && DesignContext.Current == null) {
            foreach (HoverTip item in children) {
                item.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool Visible {
        get {
            return base.Visible;
        }
        set {
            base.Visible = value;
        }
    }
    [DefaultValue(true)]
    [Description("Background drawing should be avoided when group contains only TextBoxes and ComboBoxes")]
    public bool AvoidBackgroundDrawing {
        get {
            return avoidBackgroundDrawing;
        }
        set {
            avoidBackgroundDrawing = value;
        }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public HoverTip FirstChild {
        get {
            if (Children.Count > 0) {
                return Children[0];
            } else {
                return null;
            }
        }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public HoverTip LastChild {
        get {
            if (Children.Count > 0) {
                return Children[Children.Count - 1];
            } else {
                return null;
            }
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public CompactLayoutHandler Children {
        get {
            return children;
        }
    }
    /// <summary>
    /// Always false, so point checks never select the group itself, only its children.
    /// </summary>
    protected override bool HitTest(System.Drawing.Point point) {
        return false;
    }
    /// <summary>
    /// Children are placed left to right at their measured size, one pixel apart. If a child's Bounds
    /// ends at Right 30, the next starts at 31.
    /// </summary>
    public override void SetBounds(System.Drawing.Rectangle bounds) {
        // MeasureTip must run first, because each child is placed at its MeasuredSize; every child
        // shares bounds.Top.
        base.SetBounds(bounds);
        int left = bounds.Left;
        foreach (HoverTip child in Children) {
            child.SetBounds(new Rectangle(new Point(left, bounds.Top), child.MeasuredSize));
            left = child.Bounds.Right + 1;
        }
    }
    /// <summary>
    /// Visit runs before the children and Enter after them, both only when AvoidBackgroundDrawing
    /// is true. Each child draws compact within its own Bounds.
    /// </summary>
    public override void DrawTip(object sender, ItemPaintArgs args) {
        if (AvoidBackgroundDrawing) {
            Owner.Renderer.Visit(new GridElement(Owner, args.GetGraphics(), args.GetClipRectangle(), this));
        }
        foreach (HoverTip child in Children) {
            child.DrawTip(this, new ItemPaintArgs(child.Bounds, args.GetGraphics(), ItemMode.Compact));
        }
        if (AvoidBackgroundDrawing) {
            Owner.Renderer.Enter(new GridElement(Owner, args.GetGraphics(), args.GetClipRectangle(), this));
        }
    }
    /// <summary>
    /// When Visible and Owner.IsDesignSurface() are both false, the stored size becomes 0x0 and that is returned
    /// without measuring children.
    /// </summary>
    public override Size MeasureTip(object sender, LayoutContext context) {
        // A hidden group still measures normally on a design surface.
        if (!Visible && !Owner.IsDesignSurface()) {
            SetMeasuredSize(new Size(0, 0));
            return MeasuredSize;
        }
        // Starting height and the minimum width are both 16. With no children, totalWidth goes
        // from 0 to -1 after the decrement and the Max brings it up to 16, giving 16x16.
        int totalWidth = 0;
        int maxHeight = 16;
        int minWidth = 16;
        foreach (HoverTip child in Children) {
            Size childSize = child.MeasureTip(this, new LayoutContext(context.Graphics(), ItemMode.Compact));
            // Each child adds one pixel for the gap that SetBounds leaves. The decrement below drops
            // the gap after the last child. Widths 20 and 30 give 21 + 31 - 1 = 51.
            totalWidth += childSize.Width + 1;
            maxHeight = System.Math.Max(maxHeight, childSize.Height);
        }
        totalWidth--;
        totalWidth = System.Math.Max(totalWidth, minWidth);
        // When the site is in design mode, 10 extra pixels are added after the minimum is applied.
        if (Site != null && Site.DesignMode) {
            totalWidth += 10;
        }
        Size result = new Size(totalWidth, maxHeight);
        SetMeasuredSize(result);
        return result;
    }
    internal override void SetGroup(Alignment value) {
        base.SetGroup(value);
        // SetGroup, SetRenderer and SetPanel all pass the same value on to every child through the
        // handler.
        Children.SetGroup(value);
    }
    internal override void SetRenderer(Anchor value) {
        base.SetRenderer(value);
        Children.SetRenderer(value);
    }
    internal override void SetPanel(HostComponent value) {
        base.SetPanel(value);
        Children.SetPanel(value);
    }
    /// <summary>
    /// Whatever mode the group is given, every child is set to Compact, matching what MeasureTip
    /// and DrawTip use.
    /// </summary>
    internal override void SetMode(ItemMode value) {
        base.SetMode(value);
        foreach (HoverTip child in Children) {
            child.SetMode(ItemMode.Compact);
        }
    }
    public override string ToString() {
        // Joins two resource strings around the child count.
        return Resources2.GetString(-855412630) + Children.Count.ToString() + Resources2.GetString(-855412636);
    }
    public System.Collections.Generic.IEnumerable<HoverTip> GetItems() {
        return Children;
    }
    public Rectangle GetInnerBounds() {
        // Insets one pixel on the left, top and right but not the bottom: Bounds 0,0 to 100,20
        // gives 1,1 to 99,20.
        return Rectangle.FromLTRB(Bounds.Left + 1, Bounds.Top + 1, Bounds.Right - 1, Bounds.Bottom);
    }
    public IEnumerable<Component> GetComponents() {
        return Children.ToArray();
    }
}

/// <summary>
/// Holds the style settings that a type converter shows as an expandable value: a color scheme, a
/// renderer and a menu font.
/// </summary>
[TypeConverter(typeof(ExpandableValueConverter))]
sealed class StyleSettings {
    /// <summary>
    /// Each field starts with its own new holder, and the font starts as SystemFonts.MenuFont, the
    /// value the attribute on MenuFont names.
    /// </summary>
    private ModelHolderBase colorScheme = new ModelHolderBase();
    private DualModelHolder renderer = new DualModelHolder();
    private Font menuFont = SystemFonts.MenuFont;
    public StyleSettings() {}
    public ModelHolderBase GetColorScheme() {
        return colorScheme;
    }
    /// <summary>
    /// The setters store any value, null included, without checks.
    /// </summary>
    public void SetColorScheme(ModelHolderBase value) {
        colorScheme = value;
    }
    public DualModelHolder GetRenderer() {
        return renderer;
    }
    public void SetRenderer(DualModelHolder value) {
        renderer = value;
    }
    [SystemFontDefaultValue("MenuFont")]
    public Font MenuFont {
        get {
            return menuFont;
        }
        set {
            menuFont = value;
        }
    }
}
