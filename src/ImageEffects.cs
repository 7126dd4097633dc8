/*
 * Builds new bitmaps with GDI+: tinted images, solid or bordered squares, layered compositions and
 * parts placed around a centre. Masking runs through CopyAlphaFromMask, which takes each mask
 * pixel's first byte, the blue channel in Format32bppArgb, as the output alpha. ComposeLayers
 * chains several masked layers, and DrawConnectorLinks masks its line drawing the same way. The
 * caller owns each returned bitmap, and brushes and pens from BrushFactory are not disposed here.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

static class ImageEffects
{
    public static Bitmap TintWithBorder(Bitmap source, Color fillColor, Color backColor, Color? borderColor)
    {
        int width = source.Width;
        int height = source.Height;
        Bitmap tinted;
        // Solid bitmap of the fill colour; only its colour bytes are used below.
        Bitmap fillBitmap = new Bitmap(width, height);
        using (Graphics g = Graphics.FromImage(fillBitmap))
        {
            using (SolidBrush brush = new SolidBrush(fillColor))
                g.FillRectangle(brush, 0, 0, width, height);
        }
        // The source is read through a rectangle of the fill's size, so it must be at least that
        // large.
        tinted = new Bitmap(fillBitmap.Width, fillBitmap.Height,
                                    PixelFormat.Format32bppArgb);
		
        BitmapData sourceData, fillData, resultData;
        Rectangle r = new Rectangle(0, 0, fillBitmap.Width, fillBitmap.Height);

		sourceData = source.LockBits(r, ImageLockMode.ReadOnly,
                                    PixelFormat.Format32bppArgb);
        fillData = fillBitmap.LockBits(r, ImageLockMode.ReadOnly,
                                    PixelFormat.Format32bppArgb);
        resultData = tinted.LockBits(r, ImageLockMode.WriteOnly,
                                    PixelFormat.Format32bppArgb);
		
        for (var y = 0; y < fillBitmap.Height; y++)
        {
            unsafe
            {
                byte* sourceRow = (byte*)sourceData.Scan0 + y * sourceData.Stride;
                byte* fillRow = (byte*)fillData.Scan0 + y * fillData.Stride;
                byte* resultRow = (byte*)resultData.Scan0 + y * resultData.Stride;

                for (var x = 0; x < fillBitmap.Width; x++)
                {
                    // Bytes 0 to 2 are blue, green and red, byte 3 is alpha: colour comes from the
                    // fill and alpha from the source's blue byte, so source blue 128 gives the
                    // fill colour at about half opacity.
                    resultRow[4 * x + 0] =
                        fillRow[4 * x + 0]; 
                    resultRow[4 * x + 1] =
                        fillRow[4 * x + 1]; 
                    resultRow[4 * x + 2] =
                        fillRow[4 * x + 2]; 
                    resultRow[4 * x + 3] =
                        sourceRow[4 * x];
                }
            }
        }
		
        // All three locks are released before tinted is drawn and the fill bitmap disposed.
        source.UnlockBits(sourceData);
        fillBitmap.UnlockBits(fillData);
        tinted.UnlockBits(resultData);

        fillBitmap.Dispose();
		
        // Without a border colour the border equals backColor, so the inner fill is skipped and
        // the background is plain.
        if (!borderColor.HasValue)
        {
            borderColor = backColor;
        }
		
        Bitmap result = new Bitmap(width, height);
        Graphics graphics = Graphics.FromImage(result);
        try
        {
			SolidBrush backBrush = new SolidBrush(backColor);
            SolidBrush borderBrush = new SolidBrush(borderColor.Value);
			graphics.FillRectangle(borderBrush, 0, 0, width, height);
			if (backColor != borderColor.Value)
            {
				// Inset by one pixel on each side, leaving a one-pixel border ring: 16x16 gives a
				// 14x14 interior at (1,1).
				graphics.FillRectangle(backBrush, 1, 1, width - 2, height - 2);
            }
			// The tint is drawn last and alpha-blended over the background.
			graphics.DrawImageUnscaled(tinted, 0, 0);
			backBrush.Dispose();
			borderBrush.Dispose();
		}
        finally
        {
			if (graphics != null)
            {
				graphics.Dispose();
            }
		}
		tinted.Dispose();
		return result;
	}
	
	public static Bitmap CreateBorderedSquare(Color innerColor, Color borderColor, int size, BrushFactory factory)
	{
		Bitmap bitmap = new Bitmap(size, size);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			SolidBrush innerBrush = factory.GetBrush(innerColor);
			SolidBrush borderBrush = factory.GetBrush(borderColor);
			graphics.FillRectangle(borderBrush, 0, 0, size, size);
			// Same one-pixel ring as TintWithBorder: size 10 gives an 8x8 interior.
			graphics.FillRectangle(innerBrush, 1, 1, size - 2, size - 2);
		}
		return bitmap;
	}
	
	public static Bitmap CreateSolidSquare(Color color, int size, BrushFactory factory)
	{
		Bitmap bitmap = new Bitmap(size, size);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			SolidBrush brush = factory.GetBrush(color);
			graphics.FillRectangle(brush, 0, 0, size, size);
		}
		return bitmap;
	}
	
	public static Bitmap ComposeLayers(Bitmap titleMask, Bitmap titleImage, Bitmap backMask, Bitmap backImageSource, Bitmap shapeMask, Color backColor, BrushFactory factory, Bitmap overlayMask, Bitmap overlayImage, Color? borderColor)
	{
		// The canvas takes the shape mask's size; each other mask must cover its image's bounds,
		// because CopyAlphaFromMask locks the mask with the image's rectangle.
		int width = shapeMask.Width;
		int height = shapeMask.Height;
		Bitmap titleContainerImage = null;
		// Title and overlay are optional, and the overlay mask is read only when an overlay image
		// is given; the back image and its mask are always used.
		if (titleMask != null)
		{
			titleContainerImage = CopyAlphaFromMask(titleImage, titleMask);
		}
		Bitmap backImage = CopyAlphaFromMask(backImageSource, backMask);
		Bitmap overlay = null;
		if (overlayImage != null)
		{
			overlay = CopyAlphaFromMask(overlayImage, overlayMask);
		}
		// Layers go back colour, masked back image, overlay, then border; the shape mask then cuts
		// the whole canvas.
		Bitmap canvas = new Bitmap(width, height);
		Graphics g = Graphics.FromImage(canvas);
		try
		{
			SolidBrush backBrush = factory.GetBrush(backColor);
			g.FillRectangle(backBrush, 0, 0, width, height);
			g.DrawImageUnscaled(backImage, 0, 0);
			backImage.Dispose();
			if (overlayImage != null)
			{
				g.DrawImageUnscaled(overlay, 0, 0);
				overlay.Dispose();
			}
			if (borderColor.HasValue)
			{
				Pen borderPen = factory.GetPen(borderColor.Value, 1);
				// Width minus one and height minus one keep the one-pixel line on the last column
				// and row inside the bitmap.
				g.DrawRectangle(borderPen, 0, 0, width - 1, height - 1);
			}
		}
		finally
		{
			if (g != null)
			{
				g.Dispose();
			}
		}
		Bitmap result = CopyAlphaFromMask(canvas, shapeMask);
		canvas.Dispose();
		// The title is drawn after shape masking, so the shape mask does not clip it.
		Graphics titleGraphics = Graphics.FromImage(result);
		try
		{
			if (titleContainerImage != null)
			{
				titleGraphics.DrawImageUnscaled(titleContainerImage, 0, 0);
				titleContainerImage.Dispose();
			}
		}
		finally
		{
			if (titleGraphics != null)
			{
				titleGraphics.Dispose();
			}
		}
		return result;
	}
	
	/// <summary>
	/// Output colour comes from bitmap and alpha from the mask's blue byte, so a white mask pixel
	/// is opaque and a black one transparent; source alpha is discarded.
	/// </summary>
	public static Bitmap CopyAlphaFromMask(Bitmap bitmap, Bitmap mask)
	{
		int width = bitmap.Width;
		int height = bitmap.Height;
		Rectangle bounds = new Rectangle(0, 0, width, height);
		Bitmap result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
		// Locking as Format32bppArgb gives four bytes per pixel whatever the stored format, which
		// the indexing below relies on.
		BitmapData maskData = mask.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		BitmapData sourceData = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		BitmapData resultData = result.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
		for (int i = 0; i < height; i++)
		{
			unsafe
			{
				// Rows start at Stride multiples because a row may be padded past width times
				// four.
				byte* maskRow = (byte*)maskData.Scan0 + i * maskData.Stride;
				byte* sourceRow = (byte*)sourceData.Scan0 + i * sourceData.Stride;
				byte* resultRow = (byte*)resultData.Scan0 + i * resultData.Stride;
				for (int j = 0; j < width; j++)
				{
					resultRow[4 * j] = sourceRow[4 * j];
					resultRow[4 * j + 1] = sourceRow[4 * j + 1];
					resultRow[4 * j + 2] = sourceRow[4 * j + 2];
					resultRow[4 * j + 3] = maskRow[4 * j];
				}
			}
		}
		mask.UnlockBits(maskData);
		bitmap.UnlockBits(sourceData);
		result.UnlockBits(resultData);
		return result;
	}
	
	public static Bitmap CenterOnCanvas(Bitmap image, Bitmap canvas)
	{
		Bitmap bitmap = new Bitmap(canvas);
		// The horizontal offset also serves as y, so vertical centring holds only when canvas and
		// image differ equally in both sizes: canvas 100 and image 60 draw at (20,20).
		int offset = (canvas.Width - image.Width) / 2;
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.DrawImage(image, offset, offset);
		}
		return bitmap;
	}
	
	public static Bitmap ArrangeAroundCenter(Bitmap background, Bitmap bottom, Bitmap center, Bitmap left, Bitmap right, Bitmap top)
	{
		Bitmap bitmap = new Bitmap(background);
		// middle centres a part. outer places the outer parts: width 120 and part 24 give middle
		// 48, outer 12, and the far side at 2*48-12 = 84. A part wider than middle gives a
		// negative outer.
		int middle = (bitmap.Width - bottom.Width) / 2;
		int outer = (middle - bottom.Width) / 2;
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			// Every position comes from bottom's width; top and bottom share column middle, and
			// left and right share row middle.
			graphics.DrawImageUnscaled(top, middle, outer);
			graphics.DrawImageUnscaled(center, middle, middle);
			graphics.DrawImageUnscaled(bottom, middle, 2 * middle - outer);
			graphics.DrawImageUnscaled(left, outer, middle);
			graphics.DrawImageUnscaled(right, 2 * middle - outer, middle);
		}
		return bitmap;
	}
	
	public static Bitmap DrawConnectorLinks(Bitmap mask, Color backColor, Color lineColor, BrushFactory factory)
	{
		// The square takes the mask's width for both sides; it is disposed here because the masked
		// copy returned is a new bitmap.
		using (Bitmap bitmap = CreateSolidSquare(backColor, mask.Width, factory))
		{
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				Pen thinPen = factory.GetPen(lineColor, 1);
				// The four thin polylines are open brackets, one on each side, at fixed
				// coordinates up to 111, so a smaller mask clips them.
				g.DrawLines(thinPen, new Point[]
				{
					new Point(36, 25),
					new Point(36, 0),
					new Point(75, 0),
					new Point(75, 25)
				});
				g.DrawLines(thinPen, new Point[]
				{
					new Point(86, 36),
					new Point(111, 36),
					new Point(111, 75),
					new Point(86, 75)
				});
				g.DrawLines(thinPen, new Point[]
				{
					new Point(75, 86),
					new Point(75, 111),
					new Point(36, 111),
					new Point(36, 86)
				});
				g.DrawLines(thinPen, new Point[]
				{
					new Point(25, 75),
					new Point(0, 75),
					new Point(0, 36),
					new Point(25, 36)
				});
				Pen thickPen = factory.GetPen(lineColor, 2);
				// Each two-pixel diagonal joins the ends of adjacent brackets, e.g. (36,25) on the
				// top one to (25,36) on the left one.
				g.DrawLine(thickPen, new Point(36, 25), new Point(25, 36));
				g.DrawLine(thickPen, new Point(75, 25), new Point(86, 36));
				g.DrawLine(thickPen, new Point(86, 75), new Point(75, 86));
				g.DrawLine(thickPen, new Point(36, 86), new Point(25, 75));
			}
			return CopyAlphaFromMask(bitmap, mask);
		}
	}
}
