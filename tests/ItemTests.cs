using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuariLor;
using Xunit;

public class ItemTests
{
    private static LayoutContext Measure(Graphics graphics)
    {
        return new LayoutContext(graphics, ItemMode.Large);
    }

    [Fact]
    public void ToolbarOverflowItemsGoCompactAndTheButtonFollowsShowDropDownButton()
    {
        Anchor anchor = new Anchor();
        DropDownHostItem toolbar = new DropDownHostItem(anchor);
        Alignment cell = new Alignment();
        cell.Items.AddItem(toolbar);
        HostComponent group = new HostComponent();
        group.Items.Add(cell);
        anchor.Items.AddGroup(group);
        BindableComponent a = new BindableComponent(), b = new BindableComponent();
        toolbar.OverflowItems.AddItem(a);
        toolbar.OverflowItems.AddItem(new[] { b });
        toolbar.OverflowItems.AddItem(0, new BindableComponent());
        Assert.All(toolbar.OverflowItems, item => Assert.Equal(ItemMode.Compact, item.Mode));
        Assert.Contains(toolbar.DropDownButtonProperty, toolbar.OverflowItems);
        Assert.Same(anchor, toolbar.DropDownButtonProperty.Owner);

        toolbar.ShowDropDownButton = false;
        Assert.DoesNotContain(toolbar.DropDownButtonProperty, toolbar.GetItems());
        toolbar.ShowDropDownButton = true;
        Assert.Contains(toolbar.DropDownButtonProperty, toolbar.GetItems());
    }

    [Fact]
    public void ToolbarMeasuresItsItemsAndPlacesThemAndTheButtonByReadingOrder()
    {
        Anchor anchor = new Anchor();
        DropDownHostItem toolbar = new DropDownHostItem(anchor);
        BindableComponent a = new BindableComponent(), b = new BindableComponent { Text = "b" };
        toolbar.OverflowItems.AddItem(a);
        toolbar.OverflowItems.AddItem(b);
        using (Bitmap bitmap = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            Size size = toolbar.MeasureTip(anchor, Measure(graphics));
            Assert.Equal(3 + a.MeasuredSize.Width + 1 + b.MeasuredSize.Width, size.Width);
            Assert.Equal(22, size.Height);
        }
        // The button comes first in the list and, unmeasured, is placed first with no width.
        toolbar.SetBounds(new Rectangle(100, 0, 80, 24));
        Assert.Equal(104, a.Bounds.Left);
        Assert.Equal(a.Bounds.Right + 1, b.Bounds.Left);
        Assert.Equal(new Rectangle(180 + 12 + 2, 0, 12, 24), toolbar.DropDownButtonProperty.Bounds);

        anchor.RightToLeft = RightToLeft.Yes;
        toolbar.SetBounds(new Rectangle(100, 0, 80, 24));
        Assert.Equal(103, b.Bounds.Left);
        Assert.Equal(b.Bounds.Right + 1, a.Bounds.Left);
        Assert.Equal(new Rectangle(100 - 12 - 14, 0, 12, 24), toolbar.DropDownButtonProperty.Bounds);
    }

    [Fact]
    public void ToolbarArrowFollowsTheThemeOnlyWithALayoutMetricsRenderer()
    {
        Anchor anchor = new Anchor();
        Bitmap themed = (Bitmap)new DropDownHostItem(anchor).DropDownButtonProperty.Image;
        Assert.Equal(ThemeProvider.GetColors().ArrowColor.ToArgb(), themed.GetPixel(2, 0).ToArgb());
        Assert.Equal(ThemeProvider.GetColors().ShadowColor.ToArgb(), themed.GetPixel(2, 1).ToArgb());
        anchor.Renderer = new ImageEffects2();
        Bitmap plain = (Bitmap)new DropDownHostItem(anchor).DropDownButtonProperty.Image;
        Assert.Equal(Color.Navy.ToArgb(), plain.GetPixel(2, 0).ToArgb());
        Assert.Equal(Color.White.ToArgb(), plain.GetPixel(2, 1).ToArgb());
    }

    [Fact]
    public void StyledComponentLaysOutCompactChildrenOnePixelApart()
    {
        Anchor anchor = new Anchor();
        StyledComponent pair = new StyledComponent();
        pair.SetRenderer(anchor);
        BindableComponent a = new BindableComponent(), b = new BindableComponent { Text = "b" };
        pair.Children.AddItem(a);
        pair.Children.AddItem(b);
        pair.SetMode(ItemMode.Large);
        Assert.Equal(ItemMode.Compact, b.Mode);
        Assert.Same(anchor, b.Owner);
        using (Bitmap bitmap = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            Size size = pair.MeasureTip(anchor, Measure(graphics));
            Assert.Equal(new Size(a.MeasuredSize.Width + 1 + b.MeasuredSize.Width, 22), size);
            Assert.Equal(new Size(16, 16), new StyledComponent().MeasureTip(anchor, Measure(graphics)));
        }
        pair.SetBounds(new Rectangle(10, 5, 100, 22));
        Assert.Equal(new Rectangle(10, 5, 22, 22), a.Bounds);
        Assert.Equal(a.Bounds.Right + 1, b.Bounds.Left);
        Assert.Equal(Rectangle.FromLTRB(11, 6, 109, 27), pair.GetInnerBounds());
    }

    [Fact]
    public void LabelMeasuresFromItsWidthOrItsText()
    {
        Anchor anchor = new Anchor { ContentPadding = new Padding(3) };
        LabelItem label = new LabelItem { Text = "Name" };
        label.SetRenderer(anchor);
        using (Bitmap bitmap = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            int textWidth = graphics.MeasureString("Name", anchor.Font).ToSize().Width;
            Assert.Equal(new Size(textWidth + 6, 22), label.MeasureTip(anchor, Measure(graphics)));
            label.LabelWidth = 50;
            Assert.Equal(new Size(50, 22), label.MeasureTip(anchor, Measure(graphics)));
            label.Text = "";
            Assert.Equal(0, label.MeasureTip(anchor, Measure(graphics)).Width);
            label.Visible = false;
            Assert.Equal(Size.Empty, label.MeasureTip(anchor, Measure(graphics)));
            Assert.Equal(Size.Empty, label.MeasuredSize);
        }
    }

    [Fact]
    public void SwatchPaintsItsStripByModeAndRaisesChangedAfterBindings()
    {
        ColorSwatch swatch = new ColorSwatch();
        swatch.SetRenderer(new Anchor());
        swatch.SetBounds(new Rectangle(0, 0, 22, 22));
        List<string> order = new List<string>();
        ((INotifyPropertyChanged)swatch).PropertyChanged += (s, e) => order.Add("binding");
        swatch.SubscribeChanged((s, e) => order.Add("changed"));
        swatch.SetColor(Color.Red);
        Assert.Equal(new[] { "binding", "changed" }, order);

        using (Bitmap bitmap = new Bitmap(22, 22))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            swatch.DrawTip(null, new ItemPaintArgs(swatch.Bounds, graphics, ItemMode.Large));
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, swatch.ImageBounds.Bottom - 8).ToArgb());
            Assert.Equal(0, bitmap.GetPixel(10, swatch.ImageBounds.Bottom - 9).A);
            graphics.Clear(Color.Transparent);
            swatch.DrawTip(null, new ItemPaintArgs(swatch.Bounds, graphics, ItemMode.Compact));
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, swatch.ImageBounds.Bottom - 4).ToArgb());
            Assert.Equal(0, bitmap.GetPixel(10, swatch.ImageBounds.Bottom - 5).A);
            swatch.SetColor(Color.Transparent);
            swatch.DrawTip(null, new ItemPaintArgs(swatch.Bounds, graphics, ItemMode.Compact));
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(10, swatch.ImageBounds.Bottom - 2).ToArgb());
            Assert.Equal(Color.DimGray.ToArgb(), bitmap.GetPixel(10, swatch.ImageBounds.Bottom).ToArgb());
        }
    }

    [Fact]
    public void ImageItemKeepsItsPreviewWithItsImage()
    {
        Bitmap image = new Bitmap(8, 8);
        ImageItem item = new ImageItem { PreviewImage = new Bitmap(4, 4) };
        item.Image = image;
        Assert.Same(image, item.PreviewImage);
    }
}
