using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class MouseRoutingTests
{
    private readonly List<string> log = new List<string>();

    private BindableComponent Item(string name)
    {
        BindableComponent item = new BindableComponent { Text = name };
        item.MouseEnter += (s, e) => log.Add(name + " enter");
        item.MouseLeave += (s, e) => log.Add(name + " leave");
        item.MouseDown += (s, e) => log.Add(name + " down");
        item.MouseUp += (s, e) => log.Add(name + " up");
        item.Click += (s, e) => log.Add(name + " click");
        item.DoubleClick += (s, e) => log.Add(name + " double");
        return item;
    }

    private Alignment Cell(string name, HoverTip item)
    {
        Alignment cell = new Alignment();
        cell.Items.AddItem(item);
        cell.MouseEnter += (s, e) => log.Add(name + " enter");
        cell.MouseLeave += (s, e) => log.Add(name + " leave");
        cell.Click += (s, e) => log.Add(name + " click");
        cell.DoubleClick += (s, e) => log.Add(name + " double");
        return cell;
    }

    private readonly BindableComponent a, b, c, d;
    private readonly HostComponent group = new HostComponent();
    private readonly Anchor anchor = new Anchor();

    /// <summary>
    /// An anchor whose group holds cell A with item a, cell B with item b and cell C with a
    /// toolbar of items c and d.
    /// </summary>
    public MouseRoutingTests()
    {
        a = Item("a");
        b = Item("b");
        DropDownHostItem toolbar = new DropDownHostItem(anchor);
        toolbar.OverflowItems.AddItem(c = Item("c"));
        toolbar.OverflowItems.AddItem(d = Item("d"));
        group.Items.Add(Cell("A", a));
        group.Items.Add(Cell("B", b));
        group.Items.Add(Cell("C", toolbar));
    }

    private Form Show(int width)
    {
        anchor.Bounds = new Rectangle(0, 0, width, 40);
        Form form = Screens.Show(anchor);
        anchor.Items.AddGroup(group);
        return form;
    }

    [Fact]
    public void MouseReachesItemAndCellUnderThePointerLeaveBeforeEnter()
    {
        using (Form form = Show(400))
        {
            Point onA = Mouse.Center(a.Bounds), onB = Mouse.Center(b.Bounds);

            Mouse.Move(anchor, onA);
            Assert.Equal(new[] { "A enter", "a enter" }, log);
            Assert.True(State.Get<bool>(a, "isHovered"));
            log.Clear();
            Mouse.Move(anchor, onB);
            Assert.Equal(new[] { "A leave", "a leave", "B enter", "b enter" }, log);
            Assert.False(State.Get<bool>(a, "isHovered"));

            log.Clear();
            Mouse.Click(anchor, onB);
            Mouse.DoubleClick(anchor, onB);
            Assert.Equal(new[] { "b down", "b up", "B click", "b click", "B double", "b double" }, log);
            Assert.False(State.Get<bool>(b, "isPressed"));

            log.Clear();
            Mouse.Click(anchor, Mouse.Center(d.Bounds));
            Mouse.Leave(anchor);
            Assert.Equal(new[] { "B leave", "b leave", "C enter", "d enter", "d down", "d up", "C click", "d click", "C leave", "d leave" }, log);
            Assert.False(State.Get<bool>(d, "isHovered"));
        }
    }

    [Fact]
    public void ClickReachesAnItemOnlyWhenReleasedOnTheItemItWasPressedOn()
    {
        using (Form form = Show(400))
        {
            Point onA = Mouse.Center(a.Bounds), onB = Mouse.Center(b.Bounds);
            Mouse.Move(anchor, onA);
            Mouse.Down(anchor, onA);
            Assert.True(State.Get<bool>(a, "isPressed"));
            Mouse.Move(anchor, onB);
            Mouse.Up(anchor, onB);
            log.Clear();
            Mouse.SendClick(anchor, onB);
            Assert.Equal(new[] { "B click" }, log);

            Point onC = Mouse.Center(c.Bounds), onD = Mouse.Center(d.Bounds);
            Mouse.Move(anchor, onC);
            Mouse.Down(anchor, onC);
            Mouse.Move(anchor, onD);
            Mouse.Up(anchor, onD);
            log.Clear();
            Mouse.SendClick(anchor, onD);
            Assert.Equal(new[] { "C click" }, log);
        }
    }

    [Fact]
    public void ScrollRegionsShowWhenCellsAreWiderThanTheGroupAndTakeThePress()
    {
        using (Form form = Show(60))
        {
            Assert.True(group.LeftScrollVisible && group.RightScrollVisible);
            Assert.True(group.Items[1].Collapsed);
            Point left = Mouse.Center(group.LeftScrollBounds);
            Mouse.Move(anchor, left);
            Assert.True(State.Get<bool>(group, "leftHovered"));
            Mouse.Down(anchor, left);
            Assert.True(State.Get<bool>(group, "leftPressed"));
            Assert.Empty(log);
            Mouse.Up(anchor, left);
            Assert.False(State.Get<bool>(group, "leftPressed"));

            anchor.Width = 400;
            Assert.False(group.LeftScrollVisible || group.Items[1].Collapsed);
        }
    }
}
