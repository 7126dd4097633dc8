using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using QuariLor;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

public class DockingTests
{
    private sealed class Window : FloatWindow
    {
        public readonly List<Window> ClosedFrom;

        public Window(DockPanel panel, List<Window> closedFrom) : base(panel, null)
        {
            ClosedFrom = closedFrom;
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            ClosedFrom.Add(this);
        }
    }

    /// <summary>
    /// A pane made without its constructor (which needs a themed dock panel) that counts its disposals.
    /// </summary>
    private sealed class Pane : DockPane
    {
        public int Disposals;

        private Pane() : base(null, DockState.Float, false)
        {
        }

        public static Pane Make()
        {
            return (Pane)FormatterServices.GetUninitializedObject(typeof(Pane));
        }

        protected override void Dispose(bool disposing)
        {
            Disposals++;
        }
    }

    [Fact]
    public void LayoutInfoKeepsDockedAndAutoHidePlacesApart()
    {
        Pane owner = Pane.Make(), docked = Pane.Make(), hidden = Pane.Make();
        DockLayoutInfo info = new DockLayoutInfo(owner);
        Assert.Equal(0.5, info.Proportion());
        info.SetContainer(null, docked, DockAlignment.Left, 0.3);
        info.SetAutoHide(true, hidden, DockAlignment.Bottom, 0.7);
        info.SetBounds(new Rectangle(1, 1, 5, 5), Rectangle.Empty, new Rectangle(2, 2, 5, 5));
        Assert.Same(docked, info.ContainerPane());
        Assert.Equal(DockAlignment.Left, info.Alignment());
        Assert.Equal(0.3, info.Proportion());
        Assert.Same(hidden, info.AutoHidePane());
        Assert.Equal(0.7, info.AutoHideProportion());
        Assert.Equal(new Rectangle(2, 2, 5, 5), info.DockBounds());
    }

    [Fact]
    public void PaneListAddsOnceInsertsOnlyAtExistingPositionsAndDisposesAll()
    {
        Pane a = Pane.Make(), b = Pane.Make(), c = Pane.Make();
        ItemCollection panes = new ItemCollection();
        Assert.Equal(0, panes.AddOrGetIndex(a));
        Assert.Equal(1, panes.AddOrGetIndex(b));
        Assert.Equal(0, panes.AddOrGetIndex(a));
        panes.InsertIfAbsent(c, 2);
        Assert.Equal(2, panes.Count);
        panes.InsertIfAbsent(c, 1);
        Assert.Equal(new DockPane[] { a, c, b }, panes);
        panes.DisposeAll();
        Assert.Equal(new[] { 1, 1, 1 }, new[] { a.Disposals, b.Disposals, c.Disposals });
        panes.RemoveItem(c);
        Assert.Equal(new DockPane[] { a, b }, panes);
    }

    [Fact]
    public void FloatWindowListCloseAllClosesFromTheEnd()
    {
        DockPanel panel = new DockPanel();
        List<Window> closed = new List<Window>();
        Window first = new Window(panel, closed), second = new Window(panel, closed);
        first.Show();
        second.Show();
        ClosableItemCollection windows = new ClosableItemCollection();
        Assert.Equal(0, windows.AddOrGetIndex(first));
        Assert.Equal(1, windows.AddOrGetIndex(second));
        Assert.Equal(0, windows.AddOrGetIndex(first));
        windows.MoveToEnd(first);
        Assert.Equal(new FloatWindow[] { second, first }, windows);
        windows.CloseAll();
        Assert.Equal(new[] { first, second }, closed);
    }
}
