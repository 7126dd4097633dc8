using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class DropDownTests
{
    [Fact]
    public void DropDownButtonOpensItsItemsUnderItAndTheNextClickClosesThem()
    {
        Anchor anchor = new Anchor { Bounds = new Rectangle(0, 0, 400, 40) };
        BindableComponent menu = new BindableComponent { Text = "Menu", Style = ButtonStyle.DropDown };
        BindableComponent first = new BindableComponent { Text = "First" }, second = new BindableComponent { Text = "Second item" };
        menu.Items.AddItem(first);
        menu.Items.AddItem(second);
        BindableComponent other = new BindableComponent { Text = "Other" };
        Alignment cell = new Alignment();
        cell.Items.AddItem(menu);
        cell.Items.AddItem(other);
        HostComponent group = new HostComponent();
        group.Items.Add(cell);
        List<string> events = new List<string>();
        using (Form form = Screens.Show(anchor))
        {
            anchor.Items.AddGroup(group);
            Mouse.Click(anchor, Mouse.Center(menu.Bounds));
            Screens.Pump();
            ItemPanel panel = State.Get<ItemPanel>(menu, "dropDownPanel");
            Assert.True(panel.Visible);
            Assert.Same(menu, anchor.openDropDown);
            Assert.Equal(anchor.PointToScreen(new Point(menu.Bounds.Left, menu.Bounds.Bottom)), panel.GetDropDown().Location);
            Assert.Same(panel, first.SelfControl());
            Assert.Equal(ItemMode.DropDown, first.Mode);
            Assert.Equal(first.Bounds.Bottom + 1, second.Bounds.Top);
            Assert.Equal(first.Bounds.Width, second.Bounds.Width);
            Assert.True(panel.Height >= second.Bounds.Bottom);

            panel.AddOpening((s, e) => events.Add("opening"));
            panel.AddShown((s, e) => events.Add("shown"));
            panel.AddClosing((s, e) => events.Add("closing"));
            panel.AddClosed((s, e) => events.Add("closed"));
            Mouse.Click(anchor, Mouse.Center(other.Bounds));
            Screens.Pump();
            Assert.False(panel.Visible);
            Assert.Null(anchor.openDropDown);
            Mouse.Click(anchor, Mouse.Center(menu.Bounds));
            Screens.Pump();
            Assert.True(panel.Visible);
            Assert.Equal(new[] { "closing", "closed", "opening", "shown" }, events);
            menu.CloseDropDown();
            menu.Dispose();
        }
    }

    private static ItemPanel Scrolling(List<BindableComponent> items, int maxHeight = 100)
    {
        for (int i = 0; i < 12; i++)
        {
            items.Add(new BindableComponent { Text = "Item " + i });
        }
        ItemPanel panel = new ItemPanel(null, items, new Anchor(), ItemMode.DropDown);
        panel.SetMaxHeight(maxHeight);
        panel.SetShowGrip(true);
        return panel;
    }

    [Fact]
    public void PanelScrollsByItsButtonsByAPageAndByTheThumb()
    {
        List<BindableComponent> items = new List<BindableComponent>();
        using (ItemPanel panel = Scrolling(items))
        {
            Assert.True(panel.NeedsScrollbar);
            int top = items[0].Bounds.Top, row = items[1].Bounds.Top - top;

            Mouse.Move(panel, Mouse.Center(panel.DownButtonBounds));
            Mouse.Down(panel, Mouse.Center(panel.DownButtonBounds));
            Mouse.Up(panel, Mouse.Center(panel.DownButtonBounds));
            Assert.Equal(top - row, items[0].Bounds.Top);
            Mouse.Move(panel, Mouse.Center(panel.UpButtonBounds));
            Mouse.Down(panel, Mouse.Center(panel.UpButtonBounds));
            Mouse.Up(panel, Mouse.Center(panel.UpButtonBounds));
            Assert.Equal(top, items[0].Bounds.Top);

            Point belowThumb = new Point(panel.ThumbBounds.Left + 2, panel.DownButtonBounds.Top - 2);
            Mouse.Move(panel, belowThumb);
            Mouse.Down(panel, belowThumb);
            Mouse.Up(panel, belowThumb);
            Assert.Equal(top - panel.Height, items[0].Bounds.Top);
            Mouse.Click(panel, Mouse.Center(panel.DownButtonBounds));
            Assert.Equal(top - panel.Height - row, items[0].Bounds.Top);
            Mouse.Click(panel, Mouse.Center(panel.UpButtonBounds));
            Mouse.Move(panel, new Point(belowThumb.X, panel.UpButtonBounds.Bottom + 1));
            Mouse.Down(panel, new Point(belowThumb.X, panel.UpButtonBounds.Bottom + 1));
            Mouse.Up(panel, new Point(belowThumb.X, panel.UpButtonBounds.Bottom + 1));
            Assert.Equal(top, items[0].Bounds.Top);

            Point thumb = Mouse.Center(panel.ThumbBounds);
            Mouse.Move(panel, thumb);
            Mouse.Down(panel, thumb);
            Mouse.Move(panel, new Point(thumb.X, thumb.Y + 500));
            Mouse.Up(panel, new Point(thumb.X, thumb.Y + 500));
            Assert.Equal(panel.MaxScrollValue, panel.ThumbBounds.Top);
            Assert.Equal(panel.TrackBounds.Bottom, items.Last().Bounds.Bottom);
        }

        items.Clear();
        using (ItemPanel panel = Scrolling(items, 60))
        {
            int top = items[0].Bounds.Top;
            Assert.Equal(panel.MinScrollValue, panel.MaxScrollValue);
            Point thumb = Mouse.Center(panel.ThumbBounds);
            Mouse.Move(panel, thumb);
            Mouse.Down(panel, thumb);
            Mouse.Move(panel, new Point(thumb.X, thumb.Y + 5));
            Mouse.Up(panel, new Point(thumb.X, thumb.Y + 5));
            Assert.Equal(top, items[0].Bounds.Top);
        }
    }

    [Fact]
    public void PanelResizesByItsGripWhenTheGripShows()
    {
        List<BindableComponent> items = new List<BindableComponent>();
        using (ItemPanel panel = Scrolling(items))
        {
            panel.ShowDropDown(new Point(100, 100));
            Size size = panel.Size;
            Point grip = Mouse.Center(panel.GetGripBounds());
            Mouse.Move(panel, grip);
            Assert.Equal(Cursors.SizeNWSE, panel.Cursor);
            Mouse.Down(panel, grip);
            Mouse.Move(panel, new Point(grip.X + 30, grip.Y + 40));
            Mouse.Up(panel, new Point(grip.X + 30, grip.Y + 40));
            Assert.Equal(new Size(size.Width + 30, size.Height + 40), panel.Size);
            Assert.Equal(panel.ClientSize.Width - 2 - 2 - panel.GetColumnWidth(), items[0].Bounds.Width);
            Assert.Equal(new Rectangle(panel.ClientSize.Width - 17, 2, 16, 16), panel.UpButtonBounds);
            for (int i = 0; i < 12; i++)
            {
                Mouse.Click(panel, Mouse.Center(panel.DownButtonBounds));
            }
            Assert.Equal(panel.GetGripBounds().Top - 2, items.Last().Bounds.Bottom);

            panel.SetShowGrip(false);
            Mouse.Move(panel, grip);
            Assert.Equal(Cursors.Default, panel.Cursor);
            panel.CloseDropDown();
        }
    }
}
