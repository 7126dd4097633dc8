using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A button item: an image slot with its text to the right. A DropDown-style button opens its items
/// in a drop-down panel under it when clicked.
/// </summary>
internal class BindableComponent : HoverTip, INotifyPropertyChanged
{
    private Image previewImage;
    private ButtonStyle style;
    private readonly DataSource items = new DataSource();
    private Rectangle imageBounds;
    private ItemPanel dropDownPanel;

    public event PropertyChangedEventHandler PropertyChanged;

    public virtual Image Image
    {
        get { return ItemImage; }
        set { ItemImage = value; }
    }

    public virtual Image PreviewImage
    {
        get { return previewImage; }
        set { previewImage = value; }
    }

    public ButtonStyle Style
    {
        get { return style; }
        set { style = value; }
    }

    /// <summary>
    /// The items of the drop-down; they share the owner, cell and group of the button.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public DataSource Items
    {
        get { return items; }
    }

    /// <summary>
    /// Bounds of the image slot: the image's size, or 16 x 16 without one.
    /// </summary>
    internal Rectangle ImageBounds
    {
        get { return imageBounds; }
    }

    /// <summary>
    /// Tells bindings that the button's values changed, and repaints it.
    /// </summary>
    internal void Notify()
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        if (SelfControl() != null)
        {
            SelfControl().Invalidate(Bounds);
        }
    }

    private Size GetImageSize()
    {
        return Image != null ? Image.Size : new Size(16, 16);
    }

    /// <summary>
    /// 3 px around the image slot, and the text with 3 px before it; a hidden button takes no space.
    /// </summary>
    public override Size MeasureTip(object sender, LayoutContext e)
    {
        if (!Visible)
        {
            SetMeasuredSize(Size.Empty);
            return MeasuredSize;
        }
        Size imageSize = GetImageSize();
        Font font = Owner != null ? Owner.Font : Control.DefaultFont;
        int textWidth = string.IsNullOrEmpty(Text) ? 0 : e.Graphics().MeasureString(Text, font).ToSize().Width + 3;
        SetMeasuredSize(new Size(imageSize.Width + textWidth + 6, imageSize.Height + 6));
        return MeasuredSize;
    }

    public override void SetBounds(Rectangle bounds)
    {
        base.SetBounds(bounds);
        Size imageSize = GetImageSize();
        imageBounds = new Rectangle(bounds.Left + 3, bounds.Top + (bounds.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
    }

    /// <summary>
    /// Draws the button through the owner's renderer, its image in the image slot, then its text
    /// through the renderer.
    /// </summary>
    public override void DrawTip(object sender, ItemPaintArgs e)
    {
        if (Owner != null)
        {
            Owner.Renderer.Visit(new GridElement(Owner, e.GetGraphics(), Bounds, this));
            if (Image != null)
            {
                e.GetGraphics().DrawImage(Image, ImageBounds);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.FormatFlags |= StringFormatFlags.NoWrap;
                Rectangle textBounds = Rectangle.FromLTRB(ImageBounds.Right + 3, Bounds.Top, Bounds.Right, Bounds.Bottom);
                Owner.Renderer.Visit(new ShapeElement(Owner, e.GetGraphics(), Bounds, this, textBounds, Text, format));
                format.Dispose();
            }
        }
    }

    internal override void OnClick(MouseEventArgs e)
    {
        base.OnClick(e);
        if (Style == ButtonStyle.DropDown && Owner != null)
        {
            ShowDropDown();
        }
    }

    /// <summary>
    /// Opens the items in a drop-down panel under the button and records the button as the owner's
    /// open drop-down.
    /// </summary>
    private void ShowDropDown()
    {
        if (dropDownPanel == null)
        {
            dropDownPanel = new ItemPanel(this, Items, Owner, ItemMode.DropDown);
        }
        Owner.openDropDown = this;
        dropDownPanel.ShowDropDown(SelfControl().PointToScreen(new Point(Bounds.Left, Bounds.Bottom)));
    }

    /// <summary>
    /// Closes the drop-down panel.
    /// </summary>
    internal void CloseDropDown()
    {
        if (Owner != null && Owner.openDropDown == this)
        {
            Owner.openDropDown = null;
        }
        if (dropDownPanel != null)
        {
            dropDownPanel.CloseDropDown();
        }
    }

    /// <summary>
    /// Releases the drop-down panel with the drop-down that hosts it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && dropDownPanel != null)
        {
            if (dropDownPanel.GetDropDown() != null)
            {
                dropDownPanel.GetDropDown().Dispose();
            }
            dropDownPanel.Dispose();
        }
        base.Dispose(disposing);
    }

    internal override void SetRenderer(Anchor owner)
    {
        base.SetRenderer(owner);
        items.SetRenderer(owner);
    }

    internal override void SetGroup(Alignment group)
    {
        base.SetGroup(group);
        items.SetGroup(group);
    }

    internal override void SetPanel(HostComponent panel)
    {
        base.SetPanel(panel);
        items.SetPanel(panel);
    }
}
