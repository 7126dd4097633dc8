/*
 * Shows a vertical list of HoverTip items in a drop-down panel, with its own scrollbar and an
 * optional resize grip in the bottom-right corner. UpdateSize measures the items and picks the
 * panel size, then calls UpdateLayout, which places the items, buttons, track and thumb from the
 * current scroll offset. Button presses, page clicks and thumb drags all end in ScrollTo, which
 * clamps the offset, lays the panel out again and repaints. The mouse handlers set hover, drag and
 * resize flags that painting and later mouse events read, and OnMouseUp clears them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

[ToolboxItem(false)]
internal sealed class ItemPanel : PanelBase, INestedItem {
	private IEnumerable<HoverTip> items;

	private bool showGrip;

	private int gripSize;

	private Anchor owner;

	private ItemLayout itemLayout;

	private HoverTip selectedItem;

	/// <summary>
	/// When set, the next mouse release is used up here and does not close the drop-down.
	/// </summary>
	private bool suppressRelease;

	private ItemMode mode;

	private bool isResizing;

	private Rectangle gripBounds;

	private Point resizeStartPoint;

	private Size resizeStartSize;

	private ISelectionService selectionService;

	private bool isDirty;

	private Rectangle thumbBounds;

	private Rectangle upButtonBounds;

	private Rectangle downButtonBounds;

	private Rectangle trackBounds;

	private Rectangle contentBounds;

	private bool isThumbHovered;

	private bool isDraggingThumb;

	private bool isDownButtonHovered;

	private bool isScrollingUp;

	private bool isUpButtonHovered;

	private bool isScrollingDown;

	private bool canScrollUp;

	private bool canScrollDown;

	/// <summary>
	/// Top of the thumb as last set through ScrollValue during a drag.
	/// </summary>
	private int scrollValue;

	private bool needsScrollbar;

	/// <summary>
	/// Set by the ScrollRatio setter so that the next SyncThumbPosition keeps the thumb where
	/// ScrollValue put it and does not work it out again from the ratio.
	/// </summary>
	private bool skipThumbSync;

	/// <summary>
	/// Step sizes end up as the height of the last item laid out; each step moves one such height
	/// plus the 1 px gap between items.
	/// </summary>
	private int scrollUpStepSize;

	private int scrollDownStepSize;

	/// <summary>
	/// Vertical shift of all items, zero at the top and negative when scrolled down; UpdateLayout
	/// adds it to the top padding.
	/// </summary>
	private int scrollOffset;

	/// <summary>
	/// Distance from the thumb's top edge to the point where it was grabbed, so the thumb does not
	/// jump under the cursor while it is dragged.
	/// </summary>
	private int thumbDragOffset;

	/// <summary>
	/// Used as the scrollbar width, the height of each button and the extra width UpdateSize adds
	/// when it needs a scrollbar.
	/// </summary>
	private int columnWidth;

	/// <summary>
	/// Zero or less means the height is limited only by the primary screen's working area.
	/// </summary>
	private int maxHeight;

	private ItemPanel() {
		// Double buffering keeps the repaints on every scroll step and hover change from
		// flickering.
		DoubleBuffered = true;
		SetIsDirty(true);
	}

	internal ItemPanel(HoverTip selectedItem, IEnumerable<HoverTip> items, Anchor owner, ItemMode mode) : this() {
		this.items = items;
		this.owner = owner;
		gripSize = 12;
		this.selectedItem = selectedItem;
		itemLayout = new ItemLayout(this, GetOwner(), items);
		this.mode = mode;
		columnWidth = 16;
		// Every item is switched to drop-down mode and given this panel as its owner before
		// UpdateSize measures and lays them out.
		if (GetItems() != null) {
			foreach (HoverTip item in GetItems()) {
				item.SetMode(ItemMode.DropDown);
				item.SetOwner(this);
			}
		}
		UpdateSize();
	}

	public int GetMaxHeight() {
		return maxHeight;
	}

	public void SetMaxHeight(int value) {
		maxHeight = value;
	}

	public int GetColumnWidth() {
		return columnWidth;
	}

	public void SetColumnWidth(int value) {
		columnWidth = value;
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Control ParentControl {
		get {
			return this;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Rectangle ScrollArea {
		get {
			return Rectangle.FromLTRB(UpButtonBounds.Left, UpButtonBounds.Top, DownButtonBounds.Right, DownButtonBounds.Bottom);
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool NeedsScrollbar {
		get {
			return needsScrollbar;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public double ScrollRatio {
		// Gives -scrollOffset divided by how far the content can scroll, because contentBounds.Top
		// is the padding top plus the offset. For example, content 500 high, track 200 and offset
		// -150 give 150 / 300 = 0.5.
		get {
			if (contentBounds.Height > TrackBounds.Height) {
				return (TrackBounds.Top - (double)contentBounds.Top) / (contentBounds.Height - TrackBounds.Height);
			}
			return 0;
		}
		set {
			// The setter turns the ratio back into an offset: 0.5 with 500 and 200 gives -150.
			skipThumbSync = true;
			int offset = -Convert.ToInt32((contentBounds.Height - TrackBounds.Height) * value);
			ScrollTo(offset);
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public int MinScrollValue {
		get {
			return UpButtonBounds.Bottom;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public int MaxScrollValue {
		get {
			return DownButtonBounds.Top - ThumbBounds.Height;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public int ScrollValue {
		get {
			return scrollValue;
		}
		// Places the thumb directly, then scrolls the content by the thumb's share of its range.
		set {
			if (value > MaxScrollValue || value < MinScrollValue) {
				throw new IndexOutOfRangeException(Resources2.GetString(-855412039));
			}
			thumbBounds.Y = value;
			double position = value - MinScrollValue;
			double range = MaxScrollValue - MinScrollValue;
			// A thumb that fills the whole space between the buttons can not move, so it leaves
			// the list where it is.
			if (range > 0) {
				ScrollRatio = position / range;
			}
			scrollValue = value;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsThumbHovered {
		get {
			return isThumbHovered;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsDraggingThumb {
		get {
			return isDraggingThumb;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Rectangle ThumbBounds {
		get {
			return thumbBounds;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool CanScrollUp {
		get {
			return canScrollUp;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool CanScrollDown {
		get {
			return canScrollDown;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsDownButtonHovered {
		get {
			return isDownButtonHovered;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsScrollingUp {
		get {
			return isScrollingUp;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsUpButtonHovered {
		get {
			return isUpButtonHovered;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Rectangle TrackBounds {
		get {
			return trackBounds;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsScrollingDown {
		get {
			return isScrollingDown;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Rectangle UpButtonBounds {
		get {
			return upButtonBounds;
		}
	}

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public Rectangle DownButtonBounds {
		get {
			return downButtonBounds;
		}
	}

	public bool GetIsDirty() {
		return isDirty;
	}

	public void SetIsDirty(bool value) {
		isDirty = value;
	}

	internal ISelectionService GetSelectionService() {
		return selectionService;
	}

	internal void SetSelectionService(ISelectionService value) {
		selectionService = value;
	}

	public Rectangle GetGripBounds() {
		return gripBounds;
	}

	public ItemMode GetMode() {
		return mode;
	}

	public void SetMode(ItemMode value) {
		mode = value;
	}

	public HoverTip GetSelectedItem() {
		return selectedItem;
	}

	public ItemLayout GetItemLayout() {
		return itemLayout;
	}

	public Anchor GetOwner() {
		return owner;
	}

	public IEnumerable<HoverTip> GetItems() {
		return items;
	}

	public bool GetShowGrip() {
		return showGrip;
	}

	public void SetShowGrip(bool value) {
		showGrip = value;
		UpdateSize();
	}

	[DefaultValue(12)]
	public int GripSize {
		get {
			return gripSize;
		}
		set {
			gripSize = value;
		}
	}

	public void UpdateLayout() {
		// The grip is a GripSize square in the client's bottom-right corner; its height is left
		// out of the track and the down button placement.
		if (GetShowGrip()) {
			gripBounds = Rectangle.FromLTRB(ClientSize.Width - GripSize, ClientSize.Height - GripSize, ClientSize.Width, ClientSize.Height);
		}
		else {
			gripBounds = Rectangle.Empty;
		}
		if (NeedsScrollbar) {
			int buttonWidth = columnWidth;
			int buttonHeight = columnWidth;
			thumbBounds.Width = columnWidth;
			upButtonBounds = new Rectangle(ClientSize.Width - buttonWidth - 1, GetOwner().ContentPadding.Top, buttonWidth, buttonHeight);
			downButtonBounds = new Rectangle(upButtonBounds.Left, ClientSize.Height - buttonHeight - gripBounds.Height - GetOwner().ContentPadding.Bottom - 1, buttonWidth, buttonHeight);
			thumbBounds.X = upButtonBounds.Left;
			// A non-negative offset is set back to zero, so the content can never be shifted below
			// the top padding.
			canScrollUp = scrollOffset < 0;
			if (!canScrollUp) {
				scrollOffset = 0;
			}
			canScrollDown = false;
		}
		int scrollbarWidth = NeedsScrollbar ? GetColumnWidth() : 0;
		int itemWidth = Math.Max(0, ClientSize.Width - GetOwner().ContentPadding.Horizontal - scrollbarWidth);
		trackBounds = Rectangle.FromLTRB(GetOwner().ContentPadding.Left, GetOwner().ContentPadding.Top, ClientSize.Width - scrollbarWidth - GetOwner().ContentPadding.Right, ClientSize.Height - GetOwner().ContentPadding.Bottom - gripBounds.Height);
		int top = GetOwner().ContentPadding.Top + scrollOffset;
		int left = GetOwner().ContentPadding.Left;
		int contentTop = top;
		int bottom = top;
		// Bounds are cleared before any item is placed again.
		foreach (HoverTip item in GetItems()) {
			item.SetBounds(Rectangle.Empty);
		}
		foreach (HoverTip item in GetItems()) {
			// Items are stacked with a 1 px gap: each one starts one pixel below the bottom of the
			// one before it.
			top = bottom + 1;
			item.SetBounds(new Rectangle(left, top, itemWidth, item.MeasuredSize.Height));
			bottom = top + item.MeasuredSize.Height;
			scrollUpStepSize = item.Bounds.Height;
			scrollDownStepSize = item.Bounds.Height;
		}
		contentBounds = Rectangle.FromLTRB(TrackBounds.Left, contentTop, TrackBounds.Right, bottom);
		if (TrackBounds.Height < contentBounds.Height) {
			// The thumb takes the visible share of the space between the buttons, but is at least
			// 30 px unless that space is smaller. For example, track 200 over content 500 in a 160
			// px space gives ceil(0.4 * 160) = 64 px, while content 5000 gives 7 px, which is
			// raised to 30.
			double visibleRatio = contentBounds.Height <= TrackBounds.Height ? 0 : TrackBounds.Height / (double)contentBounds.Height;
			double trackLength = DownButtonBounds.Top - UpButtonBounds.Bottom;
			double thumbHeight = Math.Ceiling(visibleRatio * trackLength);
			if (thumbHeight < 30) {
				thumbHeight = trackLength >= 30 ? 30 : trackLength;
			}
			canScrollUp = scrollOffset < 0;
			canScrollDown = contentBounds.Bottom > TrackBounds.Bottom;
			thumbBounds.Height = Convert.ToInt32(thumbHeight);
			needsScrollbar = true;
			SyncThumbPosition();
		}
		else {
			needsScrollbar = false;
		}
	}

	/// <summary>
	/// Unless skipped once, moves the thumb to the same share of its range as the content has
	/// scrolled. For example, a range of 20 to 150 and a ratio of 0.5 give ceil(130 * 0.5) = 65, so
	/// the thumb top is at 85. The result is capped at MaxScrollValue.
	/// </summary>
	private void SyncThumbPosition() {
		if (skipThumbSync) {
			skipThumbSync = false;
		}
		else {
			if (!Double.IsInfinity(ScrollRatio)) {
				double position = Math.Ceiling((MaxScrollValue - MinScrollValue) * ScrollRatio);
				thumbBounds.Y = MinScrollValue + Convert.ToInt32(position);
			}
			else {
				thumbBounds.Y = MinScrollValue;
			}
			if (thumbBounds.Y > MaxScrollValue) {
				thumbBounds.Y = MaxScrollValue;
			}
		}
	}

	public void ScrollUpStep() {
		if (NeedsScrollbar) {
			ScrollBy(-(scrollUpStepSize + 1));
		}
	}

	public void ScrollDownStep() {
		if (NeedsScrollbar) {
			ScrollBy(scrollDownStepSize + 1);
		}
	}

	private void ScrollBy(int delta) {
		ScrollTo(scrollOffset + delta);
	}

	/// <summary>
	/// Only the lower end is clamped here, so the last item can't scroll above the track's bottom;
	/// UpdateLayout takes care of positive offsets.
	/// </summary>
	private void ScrollTo(int offset) {
		if (NeedsScrollbar) {
			int minOffset = TrackBounds.Height - contentBounds.Height;
			if (offset < minOffset) {
				offset = minOffset;
			}
			scrollOffset = offset;
			UpdateLayout();
			Invalidate();
		}
	}

	public void SuppressNextRelease() {
		suppressRelease = true;
	}

	private void UpdateSize() {
		// Height starts at the vertical padding and grows by each item's height plus 1 px; width
		// is the widest item. For example, padding 4 and three 20 px items give 67.
		int height = GetOwner().ContentPadding.Vertical;
		int width = 0;
		using (Graphics graphics = CreateGraphics()) {
			foreach (HoverTip item in GetItems()) {
				Size size = item.MeasureTip(this, new LayoutContext(graphics, GetMode()));
				height += size.Height + 1;
				width = Math.Max(width, size.Width);
			}
		}
		bool fitsOnScreen = false;
		// A max height smaller than the content forces the scrolling branch. Otherwise the popup
		// scrolls only if its full height, including the grip and its 2 px plus 1 px, exceeds
		// the primary screen working area.
		if (maxHeight <= 0 || maxHeight >= height || isResizing) {
			int totalHeight = height + (GetShowGrip() ? GripSize + 2 : 0) + 1;
			fitsOnScreen = totalHeight <= Screen.PrimaryScreen.WorkingArea.Height;
		}
		if (!fitsOnScreen) {
			// When the content does not fit, the height comes from maxHeight or the screen, and
			// the width grows by one column for the scrollbar.
			if (maxHeight > 0) {
				height = maxHeight;
			}
			else {
				height = Screen.PrimaryScreen.WorkingArea.Height - ((GetShowGrip() ? GripSize + 2 : 0) + 1);
			}
			width += columnWidth;
			thumbBounds.Width = columnWidth;
			needsScrollbar = true;
		}
		// While the user drags the grip the mouse sets the size, so it is not overwritten here.
		if (!isResizing) {
			// The grip adds GripSize plus 2 px, and 1 px more is always added: 67 with a 12 px
			// grip gives 82.
			Size = new Size(width + GetOwner().ContentPadding.Horizontal, height + (GetShowGrip() ? GripSize + 2 : 0) + 1);
		}
		// The drop-down host is given the same size as this panel.
		if (GetDropDown() != null) {
			GetDropDown().Size = Size;
		}
		UpdateLayout();
	}

	private void SuppressParentRelease() {
		if (ParentControl is ItemPanel) {
			((ParentControl as ItemPanel)).SuppressNextRelease();
		}
		if (ParentControl is ItemPanel) {
			((ParentControl as ItemPanel)).SuppressNextRelease();
		}
	}

	protected override void OnValidating(CancelEventArgs e) {
		base.OnValidating(e);
		UpdateLayout();
	}

	protected override void OnLostFocus(EventArgs e) {
		base.OnLostFocus(e);
		foreach (HoverTip item in GetItems()) {
			item.SetHovered(false);
		}
	}

	protected override void OnMouseDown(MouseEventArgs e) {
		base.OnMouseDown(e);
		// A press while the cursor shows the resize arrow starts a resize: the press point and the
		// size at that moment are the base for every later mouse move.
		if (Cursor == Cursors.SizeNWSE) {
			resizeStartPoint = new Point(e.X, e.Y);
			resizeStartSize = Size;
			isResizing = true;
		}
		if (IsDownButtonHovered || IsUpButtonHovered) {
			SuppressParentRelease();
		}
		if (IsDownButtonHovered && CanScrollDown) {
			isScrollingUp = true;
			ScrollUpStep();
		}
		if (IsUpButtonHovered && CanScrollUp) {
			isScrollingDown = true;
			ScrollDownStep();
		}
		if (IsThumbHovered) {
			isDraggingThumb = true;
			// Saves where in the thumb it was grabbed.
			thumbDragOffset = e.Y - thumbBounds.Y;
		}
		// A click in the track between the buttons and off the thumb pages by the full panel
		// height: above the thumb it moves toward the top, below it toward the bottom, with
		// ScrollTo clamping.
		if (ScrollArea.Contains(e.Location) && e.Y >= UpButtonBounds.Bottom && e.Y <= DownButtonBounds.Y && !ThumbBounds.Contains(e.Location) && !DownButtonBounds.Contains(e.Location) && !UpButtonBounds.Contains(e.Location)) {
			if (e.Y < ThumbBounds.Y) {
				ScrollBy(Bounds.Height);
			}
			else {
				ScrollBy(-Bounds.Height);
			}
		}
	}

	protected override void OnMouseClick(MouseEventArgs e) {
		base.OnMouseClick(e);
	}

	protected override void OnMouseMove(MouseEventArgs e) {
		base.OnMouseMove(e);
		// The resize cursor is shown only over the grip, and it is reset only if it is the resize
		// cursor, so other cursors are left alone.
		if (GetShowGrip()) {
			Rectangle grip = GetGripBounds();
			if (grip.Contains(e.X, e.Y)) {
				Cursor = Cursors.SizeNWSE;
			}
			else {
				if (Cursor == Cursors.SizeNWSE) {
					Cursor = Cursors.Default;
				}
			}
		}
		else {
			if (Cursor == Cursors.SizeNWSE) {
				Cursor = Cursors.Default;
			}
		}
		if (isResizing) {
			// The new size is the size at the press plus how far the mouse has moved since then.
			int deltaX = e.X - resizeStartPoint.X;
			int deltaY = e.Y - resizeStartPoint.Y;
			int newWidth = resizeStartSize.Width + deltaX;
			int newHeight = resizeStartSize.Height + deltaY;
			if (newWidth != Width || newHeight != Height) {
				Size = new Size(newWidth, newHeight);
				if (GetDropDown() != null) {
					GetDropDown().Size = Size;
				}
				// If the bottom of the visible area would pass the end of the content, the offset
				// is pulled back so the two line up. For example, content 500, available 300 and
				// offset -250 give 550 > 500, so the offset becomes -200.
				int availableHeight = Bounds.Height - GetOwner().ContentPadding.Vertical - gripBounds.Height;
				if (availableHeight < contentBounds.Height) {
					needsScrollbar = true;
					if (-scrollOffset + availableHeight > contentBounds.Height) {
						scrollOffset = availableHeight - contentBounds.Height;
					}
				}
				else {
					needsScrollbar = false;
				}
				UpdateLayout();
				Invalidate();
			}
		}
		if (IsScrollingUp && IsDownButtonHovered && CanScrollDown) {
			ScrollBy(-1);
		}
		if (IsScrollingDown && IsUpButtonHovered && CanScrollUp) {
			ScrollBy(1);
		}
		bool wasUpButtonHovered = isUpButtonHovered;
		bool wasDownButtonHovered = isDownButtonHovered;
		bool wasThumbHovered = isThumbHovered;
		isUpButtonHovered = upButtonBounds.Contains(e.Location);
		isDownButtonHovered = downButtonBounds.Contains(e.Location);
		isThumbHovered = thumbBounds.Contains(e.Location) && NeedsScrollbar;
		// Repaints only when a hover state changes, not on every move.
		if (wasUpButtonHovered != isUpButtonHovered || wasDownButtonHovered != isDownButtonHovered || wasThumbHovered != isThumbHovered) {
			Invalidate();
		}
		if (IsDraggingThumb) {
			// The thumb's new top keeps the grab offset and is clamped to its range before
			// ScrollValue scrolls the content to match.
			int thumbTop = e.Y - thumbDragOffset;
			if (thumbTop < MinScrollValue) {
				thumbTop = MinScrollValue;
			}
			else {
				if (thumbTop > MaxScrollValue) {
					thumbTop = MaxScrollValue;
				}
			}
			ScrollValue = thumbTop;
			Invalidate();
		}
	}

	protected override void OnMouseUp(MouseEventArgs e) {
		base.OnMouseUp(e);
		// Every drag and scroll flag ends on release, whatever started it.
		isScrollingUp = false;
		isScrollingDown = false;
		isDraggingThumb = false;
		if (isResizing) {
			isResizing = false;
		}
		else {
			// A release after a resize, or one marked by SuppressNextRelease, does not close the
			// drop-down; otherwise it closes only when DesignContext.Current is set.
			if (suppressRelease) {
				suppressRelease = false;
			}
			else {
				if (DesignContext.Current != null) {
					CloseDropDown();
				}
			}
		}
	}

	protected override void OnPaint(PaintEventArgs e) {
		base.OnPaint(e);
		// The renderer paints the panel's background first. Then items are drawn inside a clip
		// that leaves out the padding and the grip, and only the items that intersect the track
		// are drawn.
		GetOwner().Renderer.Visit(new PaintContext(GetOwner(), e.Graphics, new Rectangle(Point.Empty, ClientSize), this, GetSelectedItem()));
		RectangleF previousClip = e.Graphics.ClipBounds;
		RectangleF itemClip = previousClip;
		itemClip.Y = GetOwner().ContentPadding.Top;
		itemClip.Height = Bounds.Bottom - gripBounds.Height - GetOwner().ContentPadding.Vertical;
		e.Graphics.SetClip(itemClip);
		foreach (HoverTip item in GetItems()) {
			if (item.Bounds.IntersectsWith(trackBounds)) {
				item.DrawTip(this, new ItemPaintArgs(item.Bounds, e.Graphics, ItemMode.DropDown));
			}
		}
		if (NeedsScrollbar) {
			GetOwner().Renderer.Visit(e.Graphics, this, GetOwner());
		}
		// The caller's clip is put back after the scrollbar is painted.
		e.Graphics.SetClip(previousClip);
	}

	protected override void OnMouseLeave(EventArgs e) {
		base.OnMouseLeave(e);
		// Clears item hover states so that no item stays highlighted once the mouse has left;
		// OnLostFocus does the same.
		foreach (HoverTip item in GetItems()) {
			item.SetHovered(false);
		}
	}
}
