using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;

public class ImageEffectsTests
{
    private static Bitmap Solid(Color color, int width, int height)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(color);
        }
        return bitmap;
    }

    [Fact]
    public void TintWithBorderFillsTheMaskOverAFramedField()
    {
        using (Bitmap mask = Solid(Color.Black, 10, 10))
        {
            using (Graphics g = Graphics.FromImage(mask))
            {
                g.FillRectangle(Brushes.White, 4, 4, 2, 2);
            }
            using (Bitmap tile = ImageEffects.TintWithBorder(mask, Color.Red, Color.Blue, Color.Lime))
            {
                Assert.Equal(Color.Lime.ToArgb(), tile.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), tile.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), tile.GetPixel(4, 5).ToArgb());
            }
            using (Bitmap tile = ImageEffects.TintWithBorder(mask, Color.Red, Color.Blue, null))
            {
                Assert.Equal(Color.Blue.ToArgb(), tile.GetPixel(0, 0).ToArgb());
            }
        }
    }

    [Fact]
    public void SquaresAreDrawnWithTheFactoryBrushes()
    {
        using (BrushFactory factory = new BrushFactory())
        using (Bitmap framed = ImageEffects.CreateBorderedSquare(Color.White, Color.Black, 8, factory))
        using (Bitmap solid = ImageEffects.CreateSolidSquare(Color.Green, 8, factory))
        {
            Assert.Equal(Color.Black.ToArgb(), framed.GetPixel(0, 7).ToArgb());
            Assert.Equal(Color.White.ToArgb(), framed.GetPixel(1, 6).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), solid.GetPixel(7, 7).ToArgb());
            Assert.Same(factory.GetBrush(Color.Green), factory.GetBrush(Color.Green));
            Assert.NotSame(factory.GetPen(Color.Green, 1), factory.GetPen(Color.Green, 2));
        }
    }

    [Fact]
    public void CopyAlphaFromMaskKeepsColourAndTakesAlphaFromTheMask()
    {
        using (Bitmap image = Solid(Color.Red, 4, 4))
        using (Bitmap mask = Solid(Color.FromArgb(255, 0, 0, 128), 4, 4))
        using (Bitmap result = ImageEffects.CopyAlphaFromMask(image, mask))
        {
            Assert.Equal(Color.FromArgb(128, 255, 0, 0), result.GetPixel(1, 1));
        }
    }

    [Fact]
    public void ComposeLayersCutsToTheShapeAndDrawsTheTitleAfter()
    {
        using (BrushFactory factory = new BrushFactory())
        using (Bitmap full = Solid(Color.White, 6, 6))
        using (Bitmap shape = Solid(Color.Black, 6, 6))
        using (Bitmap back = Solid(Color.Blue, 6, 6))
        using (Bitmap titleImage = Solid(Color.Yellow, 6, 6))
        using (Bitmap titleMask = Solid(Color.Black, 6, 6))
        {
            using (Graphics g = Graphics.FromImage(shape))
            {
                g.FillRectangle(Brushes.White, 0, 0, 3, 6);
            }
            using (Graphics g = Graphics.FromImage(titleMask))
            {
                g.FillRectangle(Brushes.White, 5, 0, 1, 1);
            }
            using (Bitmap result = ImageEffects.ComposeLayers(titleMask, titleImage, full, back, shape, Color.Gray, factory, null, null, Color.Red))
            {
                Assert.Equal(Color.Red.ToArgb(), result.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), result.GetPixel(1, 1).ToArgb());
                Assert.Equal(0, result.GetPixel(4, 3).A);
                Assert.Equal(Color.Yellow.ToArgb(), result.GetPixel(5, 0).ToArgb());
            }
        }
    }

    [Fact]
    public void CentringAndArrangingPlaceThePartsAroundTheMiddle()
    {
        using (Bitmap canvas = Solid(Color.White, 120, 120))
        using (Bitmap part = Solid(Color.Red, 24, 24))
        using (Bitmap centred = ImageEffects.CenterOnCanvas(part, canvas))
        using (Bitmap arranged = ImageEffects.ArrangeAroundCenter(canvas, part, part, part, part, part))
        {
            Assert.Equal(Color.Red.ToArgb(), centred.GetPixel(48, 48).ToArgb());
            Assert.Equal(Color.White.ToArgb(), centred.GetPixel(47, 47).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), arranged.GetPixel(48, 12).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), arranged.GetPixel(12, 48).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), arranged.GetPixel(84 + 23, 48).ToArgb());
            Assert.Equal(Color.White.ToArgb(), arranged.GetPixel(12, 12).ToArgb());
        }
    }

    [Fact]
    public void ConnectorLinksAreDrawnThroughTheMask()
    {
        using (BrushFactory factory = new BrushFactory())
        using (Bitmap mask = Solid(Color.White, 112, 112))
        using (Bitmap links = ImageEffects.DrawConnectorLinks(mask, Color.White, Color.Black, factory))
        {
            Assert.Equal(Color.Black.ToArgb(), links.GetPixel(50, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), links.GetPixel(111, 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), links.GetPixel(50, 50).ToArgb());
        }
    }

    [Fact]
    public void GradientFillsFromStartToEndAndSkipsEmptyRectangles()
    {
        using (Bitmap bitmap = Solid(Color.White, 100, 10))
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            new Rectangle(0, 0, 0, 10).FillGradient(Color.Red, Color.Blue, LinearGradientMode.Horizontal, g, null);
            new RectangleF(0, 0, 100, 0).FillGradient(Color.Red, Color.Blue, LinearGradientMode.Horizontal, g);
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(0, 5).ToArgb());
            new Rectangle(0, 0, 100, 10).FillGradient(Color.Red, Color.Blue, LinearGradientMode.Horizontal, g, null);
            Color left = bitmap.GetPixel(1, 5), right = bitmap.GetPixel(98, 5);
            Assert.True(left.R > 240 && left.B < 15);
            Assert.True(right.B > 240 && right.R < 15);
        }
    }
}
