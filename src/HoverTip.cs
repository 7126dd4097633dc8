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
	private CustomToolTip toolTip;
	private static CustomToolTip sharedToolTip;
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
		toolTip = new CustomToolTip(this);
		toolTip.InitialDelay = 100;
		toolTip.AutomaticDelay = 800;
		toolTip.AutoPopDelay = 8000;
		toolTip.UseAnimation = true;
		// The tip stays inactive until it is switched on elsewhere, so the delays set above have
		// no effect until then.
		toolTip.Active = false;
		toolTip.AddPopup(new PopupEventHandler(pv));
	}
	protected override void Dispose(bool disposing) {
		// Cleanup runs only for an explicit dispose while DesignContext.csd is null. In any other
		// case the timer and tooltip are left as they are.
		if ((disposing && DesignContext.csd == null)) {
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
}
