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
		AddMouseLeave(new EventHandler(OnItemMouseLeave));
		hoverTimer.Tick += new EventHandler(OnHoverTimerTick);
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
		toolTip.AddPopup(new PopupEventHandler(OnTipPopup));
	}
	protected override void Dispose(bool disposing) {
		// Cleanup runs only for an explicit dispose while DesignContext.Current is null. In any other
		// case the timer and tooltip are left as they are.
		if ((disposing && DesignContext.Current == null)) {
			hoverTimer.Enabled = false;
			// A new delegate for the same method on this instance compares equal to the one added
			// in the constructor, so this removes that handler.
			toolTip.RemovePopup(new PopupEventHandler(OnTipPopup));
			toolTip.Dispose();
			if (ItemImage != null) {
				ItemImage.Dispose();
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

	internal Image ItemImage {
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

	internal StringAlignment TextAlignment { get; set; }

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
	protected void RequestLayout() {
		if (anchor != null) {
			anchor.RecalcLayout();
		}
	}
	#endregion

	#region Mouse
	public event EventHandler Click { add { clickHandler += value; } remove { clickHandler -= value; } }
	public event EventHandler DoubleClick { add { doubleClickHandler += value; } remove { doubleClickHandler -= value; } }
	public event EventHandler MouseEnter { add { mouseEnterHandler += value; } remove { mouseEnterHandler -= value; } }
	public event EventHandler MouseLeave { add { AddMouseLeave(value); } remove { mouseLeaveHandler -= value; } }
	public event MouseEventHandler MouseDown { add { mouseDownHandler += value; } remove { mouseDownHandler -= value; } }
	public event MouseEventHandler MouseUp { add { mouseUpHandler += value; } remove { mouseUpHandler -= value; } }
	public event MouseEventHandler MouseMove { add { mouseMoveHandler += value; } remove { mouseMoveHandler -= value; } }

	internal void AddMouseLeave(EventHandler handler) {
		mouseLeaveHandler += handler;
	}

	internal void SetPressed(bool pressed) {
		isPressed = pressed;
	}

	/// <summary>
	/// Mouse enter: an item with tip text starts its hover timer.
	/// </summary>
	internal void OnMouseEnter(MouseEventArgs e) {
		mouseEnterHandler?.Invoke(this, e);
		if (!string.IsNullOrEmpty(tipText)) {
			hoverTimer.Interval = hoverDelay;
			hoverTimer.Start();
		}
	}

	internal void OnMouseLeave(MouseEventArgs e) {
		mouseLeaveHandler?.Invoke(this, e);
	}

	internal void OnMouseMove(MouseEventArgs e) {
		mouseMoveHandler?.Invoke(this, e);
	}

	internal void OnMouseDown(MouseEventArgs e) {
		mouseDownHandler?.Invoke(this, e);
	}

	internal void OnMouseUp(MouseEventArgs e) {
		mouseUpHandler?.Invoke(this, e);
	}

	internal virtual void OnClick(MouseEventArgs e) {
		clickHandler?.Invoke(this, e);
	}

	internal void OnDoubleClick(MouseEventArgs e) {
		doubleClickHandler?.Invoke(this, e);
	}

	/// <summary>
	/// Mouse leave: stops the hover timer and hides the tooltip.
	/// </summary>
	private void OnItemMouseLeave(object sender, EventArgs e) {
		hoverTimer.Stop();
		if (SelfControl() != null) {
			toolTip.SetToolTip(SelfControl(), null);
			toolTip.Hide(SelfControl());
		}
	}

	/// <summary>
	/// A tooltip whose item is no longer hovered does not pop up.
	/// </summary>
	private void OnTipPopup(object sender, PopupEventArgs e) {
		if (!isHovered) {
			e.Cancel = true;
		}
	}

	/// <summary>
	/// Hover timer tick, hoverDelay after the mouse entered: the tip text shows with its title and
	/// hover image below the item.
	/// </summary>
	private void OnHoverTimerTick(object sender, EventArgs e) {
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
