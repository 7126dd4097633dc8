using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class ChromeTests
{
    private sealed class ImageButton : StateImageButton
    {
        public Bitmap Base = Fill(Color.Red), Normal = Fill(Color.Green), Pressed = Fill(Color.Blue);

        private static Bitmap Fill(Color color)
        {
            Bitmap bitmap = new Bitmap(16, 15);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }

        public override Bitmap GetBaseImage()
        {
            return Base;
        }

        public override Bitmap GetNormalImage()
        {
            return Normal;
        }

        public override Bitmap GetPressedImage()
        {
            return Pressed;
        }

        public Color PaintedAt(int x, int y)
        {
            using (Bitmap bitmap = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { new PaintEventArgs(g, ClientRectangle) });
                }
                return bitmap.GetPixel(x, y);
            }
        }

        public void Raise(string handler, EventArgs e)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { e });
        }
    }

    [Fact]
    public void StateImageButtonPicksItsImageByHoverAndPress()
    {
        using (ImageButton button = new ImageButton())
        {
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
            Assert.Equal(Color.Red.ToArgb(), button.PaintedAt(5, 5).ToArgb());
            button.Raise("OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Color.Green.ToArgb(), button.PaintedAt(5, 5).ToArgb());
            button.Raise("OnMouseDown", press);
            Assert.Equal(Color.Blue.ToArgb(), button.PaintedAt(5, 5).ToArgb());
            button.Raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 40, 40, 0));
            Assert.Equal(Color.Red.ToArgb(), button.PaintedAt(5, 5).ToArgb());
            button.Raise("OnMouseUp", press);
        }
    }

    [Fact]
    public void StateImageButtonWithoutANormalImageRecoloursItsBaseImage()
    {
        using (ImageButton button = new ImageButton { ForeColor = Color.Lime })
        {
            button.Normal = null;
            button.Base.SetPixel(5, 5, Color.Black);
            Assert.Equal(Color.Lime.ToArgb(), button.PaintedAt(5, 5).ToArgb());
            Assert.Equal(0, button.PaintedAt(8, 8).A);
            button.Raise("OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Color.Lime.ToArgb(), button.PaintedAt(1, 8).ToArgb());
        }
    }

    [Fact]
    public void BorderlessFormPaintsOnlyThroughItsChromeHandler()
    {
        BorderlessForm form = new BorderlessForm { BackColor = Color.Red, StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(200, 150) };
        bool paintEvent = false;
        form.Paint += (s, e) => paintEvent = true;
        form.Show();
        Screens.Pump();
        Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
        using (Bitmap shot = Screens.Capture(form))
        {
            Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(50, 50).ToArgb());
            Assert.Equal(SystemColors.ControlDark.ToArgb(), shot.GetPixel(0, 50).ToArgb());
        }
        Assert.False(paintEvent);
        Message hitTest = Message.Create(form.Handle, 0x84, IntPtr.Zero, IntPtr.Zero);
        Assert.False(form.GetChromeHandler().HandleMessage(ref hitTest));
        form.Close();
    }
}
