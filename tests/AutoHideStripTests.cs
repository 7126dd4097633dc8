using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class AutoHideStripTests
{
    private sealed class Strip : AutoHideStrip
    {
        public readonly List<int> Unhandled = new List<int>();

        protected override int GetSplitterSize()
        {
            return 6;
        }

        protected override void DefWndProc(ref Message m)
        {
            Unhandled.Add(m.Msg);
            base.DefWndProc(ref m);
        }

        public void Send(int msg)
        {
            Message m = Message.Create(Handle, msg, System.IntPtr.Zero, System.IntPtr.Zero);
            WndProc(ref m);
        }
    }

    [Fact]
    public void DockSetsThicknessAndCursorAndFillCollapses()
    {
        using (Strip strip = new Strip { Bounds = new Rectangle(0, 0, 50, 40) })
        {
            strip.Dock = DockStyle.Left;
            Assert.Equal(6, strip.Width);
            Assert.Equal(Cursors.VSplit, strip.Cursor);
            strip.Dock = DockStyle.Bottom;
            Assert.Equal(6, strip.Height);
            Assert.Equal(Cursors.HSplit, strip.Cursor);
            strip.Dock = DockStyle.Fill;
            Assert.Equal(Rectangle.Empty, strip.Bounds);
            Assert.Equal(Cursors.Default, strip.Cursor);
        }
    }

    [Fact]
    public void MouseActivateIsSwallowed()
    {
        using (Strip strip = new Strip())
        {
            strip.Send(0x21);
            strip.Send(0x400);
            Assert.DoesNotContain(0x21, strip.Unhandled);
            Assert.Contains(0x400, strip.Unhandled);
        }
    }
}
