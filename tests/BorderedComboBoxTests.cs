using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class BorderedComboBoxTests
{
    [Fact]
    public void FrameIsDrawnInBorderColorAndStyleAndRepaintedOnChange()
    {
        BorderedComboBox combo = new BorderedComboBox { Location = new Point(10, 10), Width = 120 };
        using (Form form = Screens.Show(combo))
        {
            combo.BorderColor = Color.Red;
            Screens.Pump();
            using (Bitmap shot = Screens.Capture(combo))
            {
                Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, combo.Height / 2).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(combo.Width / 2, combo.Height - 1).ToArgb());
            }
            combo.BorderColor = Color.Blue;
            Screens.Pump();
            using (Bitmap shot = Screens.Capture(combo))
            {
                Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(0, combo.Height / 2).ToArgb());
            }
            combo.BorderStyle = ButtonBorderStyle.None;
            Screens.Pump();
            using (Bitmap shot = Screens.Capture(combo))
            {
                Assert.NotEqual(Color.Blue.ToArgb(), shot.GetPixel(0, combo.Height / 2).ToArgb());
            }
        }
    }
}
