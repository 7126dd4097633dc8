using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class ContextEventArgs :EventArgs {
	public readonly ContextEventArgs.PageInfo Context;
	public readonly ItemData Details;

	public ContextEventArgs(ContextEventArgs.PageInfo context, ItemData details) {
		Context = context;
		Details = details;
	}
}

[DesignTimeVisible(false)]
internal abstract partial class HoverTip :Component, IPopupOwner, IPopupHost {

	private string text;
	private Image image;
	private bool isChecked;
	private bool isPressed;
	private Anchor anchor;
	private Rectangle bounds;
	private bool isHovered;
	private bool isEnabled;
	private object tag;
	private string name;
	private string tipText;
	private HostComponent host;
	private Alignment alignment;
	private ItemMode mode;
	private ItemMode defaultMode;
	private Size size;
	private HoverTip parentTip;
	private ItemMode displayMode;
	private Control ownerControl;
	private bool isVisible;
	private TipPlacement placement;
	private bool isSelected;
	private int hoverDelay;
	private Image hoverImage;
	private Timer hoverTimer;
	protected bool isInitialized;
	private BubbleToolTip toolTip;
	private static BubbleToolTip sharedToolTip;
	private string tipTitle;
	private string description;
	private EventHandler clickHandler;
	private EventHandler doubleClickHandler;
	private MouseEventHandler mouseDownHandler;
	private MouseEventHandler mouseUpHandler;
	private MouseEventHandler mouseMoveHandler;
	private MouseEventHandler mouseHoverHandler;
	private MouseEventHandler mouseWheelHandler;
	private EventHandler mouseEnterHandler;
	private EventHandler mouseLeaveHandler;
	private Theme theme;
	public abstract void DrawTip(object sender, ItemPaintArgs e);
	public abstract Size MeasureTip(object sender, LayoutContext e);

	/// <summary>
	/// Starts enabled and visible with a 1000 ms hover delay. The timer is created here but not
	/// started.
	/// </summary>
	public HoverTip() {
		hoverDelay = 1000;
		hoverTimer = new Timer();
		isEnabled = true;
		isVisible = true;
		__na79f700d681909dad960c0d9(new EventHandler(pv));
		hoverTimer.Tick += new EventHandler(qw);
		toolTip = new BubbleToolTip(this);
		toolTip.InitialDelay = 100;
		toolTip.AutomaticDelay = 800;
		toolTip.AutoPopDelay = 8000;
		toolTip.UseAnimation = true;
		// Items lay out title, image and text themselves.
		toolTip.SetUseStandardSize(false);
		// The tip stays inactive until it is switched on elsewhere, so the delays set above have
		// no effect until then.
		toolTip.Active = false;
		toolTip.AddPopup(new PopupEventHandler(pv));
	}
	protected override void Dispose(bool disposing) {
		// Cleanup runs only for an explicit dispose while DesignContext.Current is null. In any other
		// case the timer and tooltip are left as they are.
		if ((disposing && DesignContext.Current == null)) {
			hoverTimer.Enabled = false;
			// A new delegate for the same method on this instance compares equal to the one added
			// in the constructor, so this removes that handler.
			toolTip.RemovePopup(new PopupEventHandler(pv));
			toolTip.Dispose();
			if (dlh != null) {
				dlh.Dispose();
			}
		}
		// Runs on every path so the Component base always releases its own state.
		base.Dispose(disposing);
	}

	#region Item
	public string Text {
		get { return text; }
		set { text = value; }
	}

	internal Image dlh {
		get { return image; }
		set { image = value; }
	}

	/// <summary>
	/// Text of the item's tooltip; an item without it shows no tooltip.
	/// </summary>
	public string TipText {
		get { return tipText; }
		set { tipText = value; }
	}

	public string TipTitle {
		get { return tipTitle; }
		set { tipTitle = value; }
	}

	public Image HoverImage {
		get { return hoverImage; }
		set { hoverImage = value; }
	}

	internal StringAlignment dmb { get; set; }

	public virtual bool Visible {
		get { return isVisible; }
		set { isVisible = value; }
	}

	public Anchor Owner {
		get { return anchor; }
	}

	public Alignment Group {
		get { return alignment; }
	}

	public HostComponent Panel {
		get { return host; }
	}

	public ItemMode Mode {
		get { return mode; }
	}

	public Rectangle Bounds {
		get { return bounds; }
	}

	public Size MeasuredSize {
		get { return size; }
	}

	internal virtual void SetRenderer(Anchor owner) {
		anchor = owner;
	}

	internal virtual void SetGroup(Alignment group) {
		alignment = group;
	}

	internal virtual void SetPanel(HostComponent panel) {
		host = panel;
	}

	internal virtual void SetMode(ItemMode value) {
		mode = value;
	}

	public virtual void SetBounds(Rectangle value) {
		bounds = value;
	}

	internal void SetMeasuredSize(Size value) {
		size = value;
	}

	internal bool GetHovered() {
		return isHovered;
	}

	internal void SetHovered(bool value) {
		isHovered = value;
	}

	internal bool GetPressed() {
		return isPressed;
	}

	/// <summary>
	/// The control the item is shown on, when that is not its owner (a drop-down panel).
	/// </summary>
	internal void SetOwner(Control control) {
		ownerControl = control;
	}

	public Control SelfControl() {
		return ownerControl ?? anchor;
	}

	protected virtual bool HitTest(Point point) {
		return bounds.Contains(point);
	}

	/// <summary>
	/// Asks the owner for a new layout.
	/// </summary>
	protected void pv() {
		if (anchor != null) {
			anchor.RecalcLayout();
		}
	}
	#endregion

	#region Mouse
	public event EventHandler Click { add { clickHandler += value; } remove { clickHandler -= value; } }
	public event EventHandler DoubleClick { add { doubleClickHandler += value; } remove { doubleClickHandler -= value; } }
	public event EventHandler MouseEnter { add { mouseEnterHandler += value; } remove { mouseEnterHandler -= value; } }
	public event EventHandler MouseLeave { add { __na79f700d681909dad960c0d9(value); } remove { mouseLeaveHandler -= value; } }
	public event MouseEventHandler MouseDown { add { mouseDownHandler += value; } remove { mouseDownHandler -= value; } }
	public event MouseEventHandler MouseUp { add { mouseUpHandler += value; } remove { mouseUpHandler -= value; } }
	public event MouseEventHandler MouseMove { add { mouseMoveHandler += value; } remove { mouseMoveHandler -= value; } }

	internal void __na79f700d681909dad960c0d9(EventHandler handler) {
		mouseLeaveHandler += handler;
	}

	internal void __nd9f9ca8b9a13bf8d10bcf22b(bool pressed) {
		isPressed = pressed;
	}

	/// <summary>
	/// Mouse enter: an item with tip text starts its hover timer.
	/// </summary>
	internal void __n4d1dcc10a94c86f1e8176dcd(MouseEventArgs e) {
		mouseEnterHandler?.Invoke(this, e);
		if (!string.IsNullOrEmpty(tipText)) {
			hoverTimer.Interval = hoverDelay;
			hoverTimer.Start();
		}
	}

	internal void __ne36cf0b60aeb08a98f24511f(MouseEventArgs e) {
		mouseLeaveHandler?.Invoke(this, e);
	}

	internal void __n3b71844d4315c2f09e16f981(MouseEventArgs e) {
		mouseMoveHandler?.Invoke(this, e);
	}

	internal void __nfde3b7db8005152be59a699a(MouseEventArgs e) {
		mouseDownHandler?.Invoke(this, e);
	}

	internal void __nea5453507bd0a31362587533(MouseEventArgs e) {
		mouseUpHandler?.Invoke(this, e);
	}

	internal virtual void __n1765cfabb2a9cd56813605b0(MouseEventArgs e) {
		clickHandler?.Invoke(this, e);
	}

	internal void __n270d4d0f2256aef8ad5df518(MouseEventArgs e) {
		doubleClickHandler?.Invoke(this, e);
	}

	/// <summary>
	/// Mouse leave: stops the hover timer and hides the tooltip.
	/// </summary>
	private void pv(object sender, EventArgs e) {
		hoverTimer.Stop();
		if (SelfControl() != null) {
			toolTip.SetToolTip(SelfControl(), null);
			toolTip.Hide(SelfControl());
		}
	}

	/// <summary>
	/// A tooltip whose item is no longer hovered does not pop up.
	/// </summary>
	private void pv(object sender, PopupEventArgs e) {
		if (!isHovered) {
			e.Cancel = true;
		}
	}

	/// <summary>
	/// Hover timer tick, hoverDelay after the mouse entered: the tip text shows with its title and
	/// hover image below the item.
	/// </summary>
	private void qw(object sender, EventArgs e) {
		hoverTimer.Stop();
		Control control = SelfControl();
		if (control != null && !string.IsNullOrEmpty(tipText)) {
			toolTip.ToolTipTitle = tipTitle;
			toolTip.TipImage = hoverImage;
			toolTip.Active = true;
			// Registered as the control's tip too, so the Popup handler measures this text.
			toolTip.SetToolTip(control, tipText);
			toolTip.Show(tipText, control, bounds.Left, bounds.Bottom);
		}
	}
	#endregion
}
