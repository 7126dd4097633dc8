using System.Drawing;
using System.Windows.Forms;
using QuariLor;
using Xunit;

/// <summary>
/// What the default renderer puts on the screen.
/// </summary>
public class RendererTests
{
    private static int DarkPixels(Bitmap shot, Rectangle bounds)
    {
        int dark = 0;
        for (int x = bounds.Left; x < bounds.Right; x++)
        {
            for (int y = bounds.Top; y < bounds.Bottom; y++)
            {
                dark += shot.GetPixel(x, y).GetBrightness() < 0.4f ? 1 : 0;
            }
        }
        return dark;
    }

    private static HostComponent GroupOf(params HoverTip[] items)
    {
        Alignment cell = new Alignment();
        cell.Items.AddItem(items);
        HostComponent group = new HostComponent();
        group.Items.Add(cell);
        return group;
    }

    [Fact]
    public void AnchorShowsLabelTextAndButtonImage()
    {
        Anchor anchor = new Anchor { Bounds = new Rectangle(0, 0, 300, 40) };
        LabelItem label = new LabelItem { Text = "Name" };
        Bitmap red = new Bitmap(16, 16);
        using (Graphics graphics = Graphics.FromImage(red))
        {
            graphics.Clear(Color.Red);
        }
        BindableComponent button = new BindableComponent { Image = red };
        using (Form form = Screens.Show(anchor))
        {
            anchor.Items.AddGroup(GroupOf(label, button));
            anchor.Refresh();
            Screens.Pump();
            using (Bitmap shot = Screens.Capture(anchor))
            {
                Assert.True(DarkPixels(shot, label.Bounds) > 10);
                Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(button.ImageBounds.Left + 8, button.ImageBounds.Top + 8).ToArgb());
            }
        }
    }

    [Fact]
    public void OpenDropDownPanelIsPaintedWithItsItemsText()
    {
        Anchor anchor = new Anchor { Bounds = new Rectangle(0, 0, 300, 40) };
        BindableComponent menu = new BindableComponent { Text = "Menu", Style = ButtonStyle.DropDown };
        BindableComponent first = new BindableComponent { Text = "New" }, second = new BindableComponent { Text = "Open" };
        menu.Items.AddItem(first);
        menu.Items.AddItem(second);
        using (Form form = Screens.Show(anchor))
        {
            anchor.Items.AddGroup(GroupOf(menu));
            Mouse.Click(anchor, Mouse.Center(menu.Bounds));
            Screens.Pump();
            ItemPanel panel = State.Get<ItemPanel>(menu, "dropDownPanel");
            panel.Refresh();
            Screens.Pump();
            using (Bitmap shot = Screens.Capture(panel))
            {
                Assert.True(shot.GetPixel(panel.Width / 2, second.Bounds.Bottom + 1).GetBrightness() > 0.6f);
                Assert.True(DarkPixels(shot, first.Bounds) > 10);
                Assert.True(DarkPixels(shot, second.Bounds) > 10);
            }
            menu.CloseDropDown();
            menu.Dispose();
        }
    }

    [Fact]
    public void HeldScrollButtonOfTheDropDownIsTheOneDrawnPressed()
    {
        Anchor anchor = new Anchor { Bounds = new Rectangle(0, 0, 300, 40) };
        BindableComponent menu = new BindableComponent { Text = "Menu", Style = ButtonStyle.DropDown };
        for (int i = 0; i < 70; i++)
        {
            menu.Items.AddItem(new BindableComponent { Text = "Item " + i });
        }
        using (Form form = Screens.Show(anchor))
        {
            anchor.Items.AddGroup(GroupOf(menu));
            Mouse.Click(anchor, Mouse.Center(menu.Bounds));
            Screens.Pump();
            ItemPanel panel = State.Get<ItemPanel>(menu, "dropDownPanel");
            Point down = new Point(panel.DownButtonBounds.Left + 2, panel.DownButtonBounds.Top + 2);
            Mouse.Move(panel, down);
            Mouse.Down(panel, down);
            panel.Refresh();
            Screens.Pump();
            using (Bitmap shot = Screens.Capture(panel))
            {
                Assert.Equal(SystemColors.ControlDark.ToArgb(), shot.GetPixel(down.X, down.Y).ToArgb());
                Assert.NotEqual(SystemColors.ControlDark.ToArgb(), shot.GetPixel(panel.UpButtonBounds.Left + 2, panel.UpButtonBounds.Top + 2).ToArgb());
            }
            Mouse.Up(panel, down);
            menu.CloseDropDown();
            menu.Dispose();
        }
    }
}
