using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class ToolTipTests
{
    private static void Wait(int milliseconds)
    {
        for (int waited = 0; waited < milliseconds; waited += 20)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }

    [Fact]
    public void HoveredItemShowsItsTipAfterTheDelayAndLeavingHidesIt()
    {
        Anchor anchor = new Anchor { Bounds = new Rectangle(0, 0, 400, 40) };
        BindableComponent item = new BindableComponent { Text = "Tip", TipText = "Some helpful text", TipTitle = "Title", HoverImage = new Bitmap(16, 16) };
        Alignment cell = new Alignment();
        cell.Items.AddItem(item);
        HostComponent group = new HostComponent();
        group.Items.Add(cell);
        using (Form form = Screens.Show(anchor))
        {
            anchor.Items.AddGroup(group);
            BubbleToolTip tip = State.Get<BubbleToolTip>(item, "toolTip");
            Mouse.Move(anchor, Mouse.Center(item.Bounds));
            Wait(500);
            Assert.Equal("", tip.GetToolTip(anchor));
            Wait(900);
            Assert.Equal("Some helpful text", tip.GetToolTip(anchor));
            Assert.Equal("Title", tip.GetTitleText());
            Rectangle title = State.Get<Rectangle>(tip, "titleBounds");
            Rectangle image = State.Get<Rectangle>(tip, "imageBounds");
            Rectangle text = State.Get<Rectangle>(tip, "textBounds");
            Assert.Equal(new Rectangle(5, 5, 200, title.Height), title);
            Assert.Equal(new Rectangle(5, title.Bottom + 5, 18, 18), image);
            Assert.Equal(image.Right + 10, text.Left);
            Assert.True(text.Height > 0);

            Mouse.Move(anchor, new Point(390, 30));
            Assert.Equal("", tip.GetToolTip(anchor));

            item.TipTitle = null;
            item.HoverImage = null;
            Mouse.Move(anchor, Mouse.Center(item.Bounds));
            Mouse.Leave(anchor);
            Wait(1400);
            Assert.Equal("", tip.GetToolTip(anchor));
            Assert.False(State.Get<bool>(item, "isHovered"));
            Mouse.Move(anchor, Mouse.Center(item.Bounds));
            Wait(1400);
            Assert.Equal("Some helpful text", tip.GetToolTip(anchor));
            Assert.Equal(Rectangle.Empty, State.Get<Rectangle>(tip, "titleBounds"));
            Assert.Equal(Rectangle.Empty, State.Get<Rectangle>(tip, "imageBounds"));
            Assert.Equal(5, State.Get<Rectangle>(tip, "textBounds").Left);
            item.Dispose();
        }
    }
}
