using System.Drawing;
using System.Windows.Forms;
using QuariLor;
using Xunit;

public class InteropHelperTests
{
    [Fact]
    public void ControlUnderScreenPointIsTheInnermostOne()
    {
        Panel panel = new Panel { Bounds = new Rectangle(20, 20, 200, 150) };
        Button button = new Button { Bounds = new Rectangle(30, 30, 80, 30) };
        panel.Controls.Add(button);
        using (Form form = Screens.Show(panel))
        {
            Assert.Same(button, InteropHelper.ControlFromChildHandle(button.PointToScreen(new Point(5, 5))));
            Assert.Same(panel, InteropHelper.ControlFromChildHandle(panel.PointToScreen(new Point(150, 100))));
            Assert.Null(InteropHelper.ControlFromChildHandle(new Point(form.Right + 300, form.Bottom + 300)));
        }
    }

    [Fact]
    public void CaptionHitTestFollowsTheFormOnTheScreen()
    {
        // Under Mono only a tool window has a caption strip. Placed clear of other tests' forms.
        using (Form form = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.Manual, Location = new Point(600, 500) })
        {
            form.Show();
            Screens.Pump();
            Point client = form.PointToScreen(Point.Empty);
            Cursor.Position = new Point(client.X + 20, client.Y - 5);
            Assert.Equal(2u, InteropHelper.GetNonClientHitTest(form));
            Cursor.Position = new Point(client.X + 20, client.Y + 20);
            Assert.Equal(0u, InteropHelper.GetNonClientHitTest(form));
        }
    }

    [Fact]
    public void LParamPacksHighWordAboveLowWord()
    {
        Assert.Equal(196618u, InteropHelper.MakeLParam(10, 3));
    }
}
