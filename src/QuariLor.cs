/*
 * Lays out a toolbar item that shows a row of child items in compact mode with a dropdown arrow
 * button beside them, plus a control that paints itself from state images and a few small settings
 * holders. DropDownHostItem measures its children in MeasureTip, places them in SetBounds, and
 * paints them in DrawTip. All three read OverflowItems, which adds or removes the dropdown button
 * to match ShowDropDownButton on every read, so measuring and placing must run before painting for
 * the bounds to be current. StateImageButton keeps hovered and pressed flags from mouse events,
 * repaints when either changes, and chooses its bitmap from them in OnPaint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
// ReSharper disable All
internal sealed class DropDownHostItem : HoverTip, ContainerItem, IDesignItem
{

    #region Member

    /// <summary>
    /// Child items of the toolbar. Read them through OverflowItems so the dropdown button's
    /// membership is synced first; Dispose walks the field directly and skips that sync.
    /// </summary>
    private CompactLayoutHandler overflowItems;
    private bool overflowVisible;

    private Padding dropDownMargin;

    /// <summary>
    /// Only the left side is set (3). MeasureTip adds its Horizontal (3) to the width, SetBounds
    /// starts the first item 3 pixels in, and GetDropDownBounds widens leftward by it.
    /// </summary>
    private Padding itemPadding;
    private ItemLayout itemsLayout;
    /// <summary>
    /// The arrow button. While shown it sits in overflowItems, but MeasureTip leaves it out of the
    /// width and SetBounds gives it a rectangle outside this item's bounds.
    /// </summary>
    private BindableComponent dropDownButton;
    private bool showDropDownButton;

    #endregion

    #region Init / Dispose

    internal DropDownHostItem(Anchor owner)
    {
        // A null owner throws at once, before any renderer or layout is built from it.
        if (owner == null)
        {
            throw new ArgumentNullException(Resources2.GetString(-855416075));
        }
        // SetRenderer must run before CreateArrowImage, which reads Owner.Renderer to pick the
        // arrow colours.
        SetRenderer(owner);

        dropDownButton = new BindableComponent();
        dropDownButton.SetRenderer(owner);
        dropDownButton.Image = CreateArrowImage();
        dropDownButton.Style = ButtonStyle.DropDown;

        dropDownMargin = new Padding(9);
        itemPadding = new Padding(3, 0, 0, 0);

        overflowItems = new CompactLayoutHandler(this);
        // showDropDownButton is still false here, so this read of OverflowItems leaves the button
        // out; it joins the list on the first read after the flag below is set.
        itemsLayout = new ItemLayout(owner, owner, OverflowItems);

        showDropDownButton = true;
    }

    protected override void Dispose(bool disposing)
    {
        // Children, button and layout are disposed only when DesignContext.Current is null;
        // otherwise only the base class disposes.
        if (disposing && DesignContext.Current == null)
        {
            foreach (HoverTip child in overflowItems)
            {
                child.Dispose();
            }

            dropDownButton.Dispose();
            itemsLayout.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a 7x7 arrow glyph. It uses theme colours when the owner's renderer is a
    /// LayoutMetrics, and navy on white otherwise.
    /// </summary>
    private Image CreateArrowImage()
    {
        Color arrowColor;
        Color shadowColor;

        Bitmap image = new Bitmap(7, 7);

        LayoutMetrics metrics = Owner.Renderer as LayoutMetrics;
        Color defaultArrowColor = Color.Navy;
        Color defaultShadowColor = Color.White;

        if (metrics != null)
        {
            arrowColor = ThemeProvider.GetColors().ArrowColor;
            shadowColor = ThemeProvider.GetColors().ShadowColor;
        }
        else
        {
            arrowColor = defaultArrowColor;
            shadowColor = defaultShadowColor;
        }

        using (Graphics graphics = Graphics.FromImage(image))
        {
            // The shadow is drawn first, one pixel lower, so the arrow painted next covers all of
            // it except the one-pixel rim along its bottom.
            DrawArrow(graphics, shadowColor, 0, 1);
            DrawArrow(graphics, arrowColor, 0, 0);
        }

        return image;
    }

    /// <summary>
    /// Draws a 5-pixel bar on row y (x to x+4) and a triangle with corners (x,y+3), (x+5,y+3) and
    /// (x+2,y+6), which makes a bar-over-down-arrow glyph.
    /// </summary>
    private void DrawArrow(Graphics graphics, Color color, int x, int y)
    {
        using (Pen pen = new Pen(color))
        {
            using (SolidBrush solidBrush = new SolidBrush(color))
            {
                graphics.DrawLine(pen, x, y, x + 4, y);
                graphics.FillPolygon(solidBrush, new Point[3]
                {
                    new Point(x, y + 3),
                    new Point(x + 5, y + 3),
                    new Point(x + 2, y + 6)
                });
            }
        }
    }

    #endregion

    #region Properties

    [Description("Shows or hides the dropdown button of the toolbar")]
    [DefaultValue(true)]
    public bool ShowDropDownButton
    {
        get
        {
            return showDropDownButton;
        }
        set
        {
            showDropDownButton = value;
            // The button list itself changes only when OverflowItems is next read, which the
            // relayout is expected to do.
            Owner.RecalcLayout();
        }
    }

    /// <summary>
    /// Spans from ItemPadding.Horizontal left of this item to the button's right edge. Example in
    /// left-to-right mode: bounds 100..200, height 20, so the button is placed at 212 with width
    /// 12, and this returns 97..224.
    /// </summary>
    internal Rectangle GetDropDownBounds()
    {
        return Rectangle.FromLTRB(Bounds.Left - ItemPadding.Horizontal, Bounds.Top, DropDownButtonProperty.Bounds.Right, Bounds.Bottom);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BindableComponent DropDownButtonProperty
    {
        get
        {
            return dropDownButton;
        }
    }
    [Description("The drop down items of the dropdown button of the toolbar")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public DataSource DropDownMenuItems
    {
        get
        {
            return dropDownButton.Items;
        }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Padding ItemPadding
    {
        get
        {
            return itemPadding;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Padding DropDownMargin
    {
        get
        {
            return dropDownMargin;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool OverflowVisible
    {
        get
        {
            return overflowVisible;
        }
        set
        {
            overflowVisible = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ItemLayout ItemsLayoutProperty
    {
        get
        {
            return itemsLayout;
        }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public CompactLayoutHandler OverflowItems
    {
        get
        {
            // Reading this property changes the list, so every caller, the constructor's
            // ItemLayout included, sees the button present only while ShowDropDownButton is true.
            if (ShowDropDownButton)
            {
                if (!overflowItems.Contains(DropDownButtonProperty))
                {
                    overflowItems.AddItem(DropDownButtonProperty);
                }
            }
            else if (overflowItems.Contains(DropDownButtonProperty))
            {
                overflowItems.Remove(DropDownButtonProperty);
            }

            return overflowItems;
        }
    }

    #endregion
    #region Overridables

    /// <summary>
    /// The owner's renderer paints the background only for the default style. Each item, the
    /// dropdown button included, is then painted in compact mode at the bounds SetBounds gave it.
    /// </summary>
    public override void DrawTip(object sender, ItemPaintArgs e)
    {
        if (Visible && Owner.ItemsVisible)
        {
            if (Owner.BackgroundStyle == BackgroundStyle.Default)
            {
                Owner.Renderer.Leave(new RenderElement(Owner, e.GetGraphics(), e.GetClipRectangle()));
            }
            foreach (HoverTip item in OverflowItems)
            {
                item.DrawTip(this, new ItemPaintArgs(item.Bounds, e.GetGraphics(), ItemMode.Compact));
            }
        }
    }

    public override Size MeasureTip(object sender, LayoutContext e)
    {
        // A hidden item, or an owner whose items are hidden, measures 0x0 and skips measuring its
        // children.
        if (!Visible || !Owner.ItemsVisible)
        {
            SetMeasuredSize(new Size(0, 0));
            return MeasuredSize;
        }

        int width = ItemPadding.Horizontal;
        // The height never drops below 16, even with no children.
        int height = 16;
        foreach (HoverTip item in OverflowItems)
        {
            // The button is excluded because SetBounds places it outside the measured area.
            if (!item.Equals(DropDownButtonProperty))
            {
                item.SetMode(ItemMode.Compact);
                Size size = item.MeasureTip(this, new LayoutContext(e.Graphics(), ItemMode.Compact));
                width += size.Width + 1;
                height = Math.Max(height, size.Height);
            }
        }

        // Removes the one-pixel gap added after the last item. Example: children 20 and 30 wide
        // give 3 + 21 + 31 − 1 = 54; with no children besides the button the width is 3 − 1 = 2.
        width--;
        if (Site != null && Site.DesignMode)
        {
            // In design mode the item is 16 pixels wider.
            width += 16;
        }

        Size result = new Size(width, height);
        SetMeasuredSize(result);
        return result;
    }

    public override void SetBounds(Rectangle bounds)
    {
        // Items are placed from each one's MeasuredSize, so MeasureTip must have run first. The
        // button is placed in the loop as well, and its position is then replaced below.
        base.SetBounds(bounds);
        if (Owner.RightToLeft == RightToLeft.No)
        {
            int x = bounds.Left + ItemPadding.Left;
            foreach (HoverTip item in OverflowItems)
            {
                item.SetBounds(new Rectangle(new Point(x, bounds.Top), item.MeasuredSize));
                x = item.Bounds.Right + 1;
            }

            // The button starts half the height plus 2 past the right edge. With height 20 and
            // right 200 it covers 212..224.
            DropDownButtonProperty.SetBounds(new Rectangle(bounds.Right + (bounds.Height / 2) + 2, bounds.Top, 12, bounds.Height));
        }
        else
        {
            // In right-to-left mode the list is walked backwards, but x still grows from the left
            // edge, so the last item ends up leftmost.
            int x = bounds.Left + ItemPadding.Left;
            for (int i = OverflowItems.Count - 1; i >= 0; i--)
            {
                OverflowItems[i].SetBounds(new Rectangle(new Point(x, bounds.Top), OverflowItems[i].MeasuredSize));
                x = OverflowItems[i].Bounds.Right + 1;
            }

            // The button goes to the left of the item: with height 20 and left 100 it covers
            // 76..88, leaving 12 pixels clear before the item.
            DropDownButtonProperty.SetBounds(new Rectangle(bounds.Left - (bounds.Height / 2) - 14, bounds.Top, 12, bounds.Height));
        }
    }

    /// <summary>
    /// Returns an array built at call time, which includes the button while it is shown.
    /// </summary>
    public IEnumerable<Component> GetItemsArray()
    {
        return OverflowItems.ToArray();
    }

    public IEnumerable<HoverTip> GetItems()
    {
        return OverflowItems;
    }

    // The toolbar's own ItemLayout routes the mouse to its items, so the anchor's layout gets
    // none of them as nested items.
    IEnumerable<HoverTip> ContainerItem.GetItems()
    {
        return new HoverTip[0];
    }

    public Rectangle GetBounds()
    {
        return Bounds;
    }
    #endregion
}
/// <summary>
/// Abstract control that subclasses give three bitmaps. Mouse events set the hovered and pressed
/// flags, and OnPaint picks the bitmap from them.
/// </summary>
internal abstract class StateImageButton : Control
{

    private bool hovered;
    private bool pressed;

    public abstract Bitmap GetNormalImage();
    public abstract Bitmap GetPressedImage();

    public abstract Bitmap GetBaseImage();

    protected StateImageButton()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Transparent;
    }

    protected bool IsHovered()
    {
        return hovered;
    }

    /// <summary>
    /// Repaints only when the value actually changes.
    /// </summary>
    private void SetHovered(bool value)
    {
        if (hovered == value)
        {
            return;
        }
        hovered = value;

        Invalidate();
    }

    protected bool IsPressed()
    {
        return pressed;
    }

    private void SetPressed(bool value)
    {
        if (pressed == value)
        {
            return;
        }
        pressed = value;

        Invalidate();
    }

    protected override Size DefaultSize
    {
        get
        {
            return new Size(16, 15);
        }
    }

    /// <summary>
    /// During a press the control keeps receiving moves outside itself, so hover is re-tested
    /// against the client area on every move.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        Rectangle clientRectangle = ClientRectangle;
        bool inside = clientRectangle.Contains(e.X, e.Y);
        if (IsHovered() != inside)
        {
            SetHovered(inside);
        }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        if (!IsHovered())
        {
            SetHovered(true);
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        if (IsHovered())
        {
            SetHovered(false);
        }
    }

    /// <summary>
    /// Any mouse button sets pressed; any release clears it.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (!IsPressed())
        {
            SetPressed(true);
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (IsPressed())
        {
            SetPressed(false);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (GetNormalImage() == null)
        {
            // With no normal image the control draws a one-pixel-inset border in ForeColor, but
            // only while hovered and enabled.
            if (IsHovered() && Enabled)
            {
                using (Pen pen = new Pen(ForeColor))
                {
                    e.Graphics.DrawRectangle(pen, Rectangle.Inflate(ClientRectangle, -1, -1));
                }
            }
            using (ImageAttributes imageAttributes = new ImageAttributes())
            {
                ColorMap[] colorMap = new ColorMap[2]
                {
                    new ColorMap(),
                    new ColorMap()
                };
                colorMap[0].OldColor = Color.FromArgb(0, 0, 0);
                colorMap[0].NewColor = ForeColor;
                // The base image is treated as a glyph whose top-left pixel is its background:
                // that colour becomes transparent and black is drawn in ForeColor.
                colorMap[1].OldColor = GetBaseImage().GetPixel(0, 0);
                colorMap[1].NewColor = Color.Transparent;
                imageAttributes.SetRemapTable(colorMap);
                e.Graphics.DrawImage(GetBaseImage(), new Rectangle(0, 0, GetBaseImage().Width, GetBaseImage().Height), 0, 0, GetBaseImage().Width, GetBaseImage().Height, GraphicsUnit.Pixel, imageAttributes);
            }
        }
        else
        {
            Bitmap image;
            if (IsHovered() && Enabled)
            {
                // The pressed image shows only while hovered as well as pressed. Dragging off the
                // control while the button is still held shows the base image.
                image = IsPressed() ? GetPressedImage() : GetNormalImage();
            }
            else
            {
                image = GetBaseImage();
            }
            // Only a true result stretches to the client area. Otherwise every state image is
            // drawn at the base image's size.
            bool stretch = StateFlags.GetStretchImages() == true;
            Rectangle target = stretch ? ClientRectangle : new Rectangle(0, 0, GetBaseImage().Width, GetBaseImage().Height);
            e.Graphics.DrawImage(image, target);
        }
        base.OnPaint(e);
    }

    /// <summary>
    /// Re-checks hover from the global cursor position, converted to client coordinates, for moves
    /// that raised no mouse event here. It returns early once disposed, before PointToClient runs.
    /// </summary>
    public void UpdateHoverState()
    {
        if (IsDisposed)
        {
            return;

        }

        Rectangle clientRectangle = ClientRectangle;
        bool inside = clientRectangle.Contains(PointToClient(MousePosition));
        if (IsHovered() != inside)
        {
            SetHovered(inside);

        }

        // The hook runs on every call, whether or not the hover state changed.
        OnHoverStateUpdated();
    }
    protected virtual void OnHoverStateUpdated()
    { }
}
/// <summary>
/// The gap is kept behind Get/SetGap and starts at 0; the public gaps default to 4, 4 and 6.
/// </summary>
internal sealed class LayoutSettings2
{
    private int gap;
    public int HorizontalGap = 4;

    public int VerticalGap = 4;
    public int ItemGap = 6;
    public int GetGap()
    {
        return gap;
    }
    public void SetGap(int value)
    {
        this.gap = value;
    }
}
/// <summary>
/// Opaque plus AllPaintingInWmPaint turns off the background erase, so all drawing happens in the
/// paint pass. The dropdown never takes focus, is not redrawn on resize, and keeps whatever size is
/// set on it because AutoSize is off.
/// </summary>
internal sealed class FlatDropDown : ToolStripDropDown
{

    public FlatDropDown()
    {
        DoubleBuffered = false;
        SetStyle(ControlStyles.Opaque, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.Selectable, false);

        SetStyle(ControlStyles.ResizeRedraw, false);
        AutoSize = false;
    }
}
[TypeConverter(typeof(ExpandableValueConverter))]
internal sealed class LayoutSettings : PanelSettings
{

    private Color textColor = SystemColors.ControlText;

    public LayoutSettings()
    {
    }

    /// <summary>
    /// The default matches the field's initial value, so the designer leaves an unchanged TextColor
    /// out of generated code.
    /// </summary>
    [DefaultValue(typeof(Color), "ControlText")]

    public Color TextColor
    {
        get
        {
            return textColor;
        }
        set
        {
            textColor = value;
        }
    }
}
/// <summary>
/// Holds two colours behind get/set methods; both start as Color.Empty.
/// </summary>
internal sealed class ColorPair4
{

    private Color firstColor;

    private Color secondColor;

    public Color GetFirstColor()
    {
        return this.firstColor;
    }

    public void SetFirstColor(Color value)
    {
        firstColor = value;

    }

    public Color GetSecondColor()
    {
        return secondColor;
    }


    public void SetSecondColor(Color value)
    {
        secondColor = value;
    }
}
#pragma warning restore
