using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuariLor;
using Xunit;

public class AnchorTests
{
    /// <summary>
    /// A renderer that records the items it is asked to paint.
    /// </summary>
    private sealed class RecordingRenderer : ImageEffects2
    {
        public readonly List<HoverTip> Painted = new List<HoverTip>();

        public override void Visit(GridElement element)
        {
            Painted.Add(element.Item());
        }

        public override void Visit(ShapeElement element)
        {
            Painted.Add(element.Item());
        }
    }

    private static Alignment CellOf(params HoverTip[] items)
    {
        Alignment cell = new Alignment();
        cell.Items.AddItem(items);
        return cell;
    }

    private static HostComponent GroupOf(params Alignment[] cells)
    {
        HostComponent group = new HostComponent();
        group.Items.AddRange(cells);
        return group;
    }

    [Fact]
    public void ItemsAreMeasuredPlacedAndPaintedThroughTheRenderer()
    {
        Anchor anchor = new Anchor { Bounds = new Rectangle(0, 0, 600, 60) };
        LabelItem label = new LabelItem { Text = "Name", LabelWidth = 40 };
        BindableComponent button = new BindableComponent { Text = "Open" };
        ImageItem image = new ImageItem { Image = new Bitmap(20, 20) };
        ColorSwatch swatch = new ColorSwatch();
        StyledComponent pair = new StyledComponent();
        pair.Children.AddItem(new BindableComponent());
        pair.Children.AddItem(new BindableComponent());
        DropDownHostItem toolbar = new DropDownHostItem(anchor);
        toolbar.OverflowItems.AddItem(new BindableComponent());
        BindableComponent hidden = new BindableComponent { Visible = false };
        HoverTip[] items = { label, button, image, swatch, pair, toolbar, hidden };
        RecordingRenderer renderer = new RecordingRenderer();
        anchor.Renderer = renderer;
        using (Form form = Screens.Show(anchor))
        {
            Alignment cell = CellOf(items);
            HostComponent group = GroupOf(cell);
            anchor.Items.AddGroup(group);

            Assert.Equal(anchor.ClientRectangle, group.Bounds);
            Assert.Equal(new Rectangle(2, 2, 40, 20), label.Bounds);
            Assert.Equal(new Size(26, 26), image.MeasuredSize);
            for (int i = 1; i < items.Length; i++)
            {
                Assert.Equal(items[i - 1].Bounds.Right + 1, items[i].Bounds.Left);
                Assert.Equal(2, items[i].Bounds.Top);
                Assert.Same(anchor, items[i].Owner);
                Assert.Same(cell, items[i].Group);
            }
            Assert.Equal(Rectangle.FromLTRB(2, 2, toolbar.Bounds.Right, image.Bounds.Bottom), cell.Bounds);

            renderer.Painted.Clear();
            anchor.Refresh();
            Screens.Pump();
            Assert.Equal(new HoverTip[] { label, button, image, swatch, pair }, renderer.Painted.Intersect(items));
            Assert.Contains(pair.Children[1], renderer.Painted);
            Assert.Contains(toolbar.OverflowItems[0], renderer.Painted);

            BindableComponent added = new BindableComponent();
            cell.Items.AddItem(added);
            anchor.RecalcLayout();
            Assert.Equal(hidden.Bounds.Right + 1, added.Bounds.Left);

            Alignment empty = CellOf(new BindableComponent { Visible = false }), next = CellOf(new BindableComponent());
            group.Items.AddRange(new[] { empty, next });
            anchor.RecalcLayout();
            Assert.Equal(new Rectangle(cell.Bounds.Right + 1, 2, 0, 0), empty.Bounds);
            Assert.Equal(empty.Bounds.Right + 1, next.Bounds.Left);
        }
    }
}
