using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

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

    protected override void RenderContent(ItemPaintArgs e)
    {
        // In drop-down mode the bold caption is drawn in the MyCaption area and the description in
        // TextBounds. Both use one StringFormat that is vertically centred and near aligned.
        if (e.GetMode() == ItemMode.DropDown)
        {
            StringFormat topLeft = new StringFormat();
            topLeft.LineAlignment = StringAlignment.Center;
            topLeft.Alignment = StringAlignment.Near;
            Ribbon.TextHandler.DoContent(new ShapeElement(Ribbon, e.GetGraphics(), e.GetTarget(), this, MyCaption, Text, Color.Empty, FontStyle.Bold, topLeft));
            topLeft.Alignment = StringAlignment.Near;
            Ribbon.TextHandler.DoContent(new ShapeElement(Ribbon, e.GetGraphics(), e.GetTarget(), this, TextBounds(), Description, topLeft));
        }
        else
            base.RenderContent(e);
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
