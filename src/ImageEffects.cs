using System;
using System.Drawing;
using System.Drawing.Imaging;

static class ImageEffects
{
    /// <summary>
    /// Builds a copy of the source in which every pixel takes its colour from fillColor and its
    /// alpha from the source's first byte (blue in 32bpp ARGB memory order), and lays it over a
    /// one-pixel border on a backColor field.
    /// </summary>
    public static Bitmap TintWithBorder(Bitmap source, Color fillColor, Color backColor, Color? borderColor)
    {
        int width = source.Width;
        int height = source.Height;
        Bitmap texturedBitmap;
        Bitmap maskBitmap = new Bitmap(width, height);
        using (Graphics g = Graphics.FromImage(maskBitmap))
        {
            using (SolidBrush brush = new SolidBrush(fillColor))
                g.FillRectangle(brush, 0, 0, width, height);
        }
        // The source is read through a rectangle of the mask's size, so it must be at least that
        // large.
        texturedBitmap = new Bitmap(maskBitmap.Width, maskBitmap.Height,
                                    PixelFormat.Format32bppArgb);
		
        BitmapData textureData, maskData, dstData;
        Rectangle r = new Rectangle(0, 0, maskBitmap.Width, maskBitmap.Height);

		textureData = source.LockBits(r, ImageLockMode.ReadOnly,
                                    PixelFormat.Format32bppArgb);
        maskData = maskBitmap.LockBits(r, ImageLockMode.ReadOnly,
                                    PixelFormat.Format32bppArgb);
        dstData = texturedBitmap.LockBits(r, ImageLockMode.WriteOnly,
                                    PixelFormat.Format32bppArgb);
		
        for (var maskY = 0; maskY < maskBitmap.Height; maskY++)
        {
            unsafe
            {
                byte* texturedRow = (byte*)textureData.Scan0 + maskY * textureData.Stride;
                byte* maskRow = (byte*)maskData.Scan0 + maskY * maskData.Stride;
                byte* maskedTextureRow = (byte*)dstData.Scan0 + maskY * dstData.Stride;

                for (var maskX = 0; maskX < maskBitmap.Width; maskX++)
                {
                    maskedTextureRow[4 * maskX + 0] =
                        maskRow[4 * maskX + 0]; 
                    maskedTextureRow[4 * maskX + 1] =
                        maskRow[4 * maskX + 1]; 
                    maskedTextureRow[4 * maskX + 2] =
                        maskRow[4 * maskX + 2]; 
                    // Alpha comes from byte 0 of the source, not byte 3, so a grey-scale image
                    // acts as the mask: white is opaque, black is transparent.
                    maskedTextureRow[4 * maskX + 3] =
                        texturedRow[4 * maskX];
                }
            }
        }
		
        source.UnlockBits(textureData);
        maskBitmap.UnlockBits(maskData);
        texturedBitmap.UnlockBits(dstData);

        maskBitmap.Dispose();
		
        // With no border colour, the border is painted in backColor, and the inner fill below is
        // then skipped as redundant.
        if (!borderColor.HasValue)
        {
            borderColor = backColor;
        }
		
        Bitmap m = new Bitmap(width, height);
        Graphics g2 = Graphics.FromImage(m);
        try
        {
			SolidBrush b = new SolidBrush(backColor);
            SolidBrush b2 = new SolidBrush(borderColor.Value);
			// The whole tile is filled with the border colour first, then the inset fill leaves a
			// one-pixel frame. For a 20×20 tile the inner fill covers 18×18 at (1,1).
			g2.FillRectangle(b2, 0, 0, width, height);
			if (backColor != borderColor.Value)
            {
				g2.FillRectangle(b, 1, 1, width - 2, height - 2);
            }
			g2.DrawImageUnscaled(texturedBitmap, 0, 0);
			b.Dispose();
			b2.Dispose();
		}
        finally
        {
			if (g2 != null)
            {
				g2.Dispose();
            }
		}
		texturedBitmap.Dispose();
		return m;
	}
	
	/// <summary>
	/// Returns a size×size tile with a one-pixel border. The brushes come from the factory and are
	/// not disposed here.
	/// </summary>
	public static Bitmap CreateBorderedSquare(Color innerColor, Color borderColor, int size, BrushFactory factory)
	{
		Bitmap bitmap = new Bitmap(size, size);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			SolidBrush b = factory.GetBrush(innerColor);
			SolidBrush b2 = factory.GetBrush(borderColor);
			graphics.FillRectangle(b2, 0, 0, size, size);
			graphics.FillRectangle(b, 1, 1, size - 2, size - 2);
		}
		return bitmap;
	}
	
	public static Bitmap CreateSolidSquare(Color color, int size, BrushFactory factory)
	{
		Bitmap bitmap = new Bitmap(size, size);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			SolidBrush b = factory.GetBrush(color);
			graphics.FillRectangle(b, 0, 0, size, size);
		}
		return bitmap;
	}
	
	/// <summary>
	/// Layer order: back colour, masked back image, masked overlay, optional border, then
	/// everything is cut to shapeMask. The title is drawn after that cut, so it is not clipped by
	/// the shape.
	/// </summary>
	public static Bitmap ComposeLayers(Bitmap titleMask, Bitmap titleImage, Bitmap backMask, Bitmap backImageSource, Bitmap shapeMask, Color backColor, BrushFactory factory, Bitmap overlayMask, Bitmap overlayImage, Color? borderColor)
	{
		// The output size follows shapeMask. The other masks and images are read over their own
		// sizes, and each mask must be at least as large as its image.
		int width = shapeMask.Width;
		int height = shapeMask.Height;
		Bitmap titleContainerImage = null;
		if (titleMask != null)
		{
			titleContainerImage = CopyAlphaFromMask(titleImage, titleMask);
		}
		Bitmap backImage;
		backImage = CopyAlphaFromMask(backImageSource, backMask);
		Bitmap overlay = null;
		if (overlayImage != null)
		{
			// overlayMask is required whenever overlayImage is given.
			overlay = CopyAlphaFromMask(overlayImage, overlayMask);
		}
		Bitmap c;
		Graphics g;
		c = new Bitmap(width, height);
		g = Graphics.FromImage(c);
		try
		{
			SolidBrush b = factory.GetBrush(backColor);
			g.FillRectangle(b, 0, 0, width, height);
			g.DrawImageUnscaled(backImage, 0, 0);
			backImage.Dispose();
			if (overlayImage != null)
			{
				g.DrawImageUnscaled(overlay, 0, 0);
				overlay.Dispose();
			}
			if (borderColor.HasValue)
			{
				// The rectangle is one pixel smaller than the canvas so that the 1-pixel pen stays
				// inside the right and bottom edges.
				Pen p = factory.GetPen(borderColor.Value, 1);
				g.DrawRectangle(p, 0, 0, width - 1, height - 1);
			}
		}
		finally
		{
			if (g != null)
			{
				g.Dispose();
			}
		}
		Bitmap backImage2 = CopyAlphaFromMask(c, shapeMask);
		c.Dispose();
		Graphics g2;
		g2 = Graphics.FromImage(backImage2);
		try
		{
			if (titleContainerImage != null)
			{
				g2.DrawImageUnscaled(titleContainerImage, 0, 0);
				titleContainerImage.Dispose();
			}
		}
		finally
		{
			if (g2 != null)
			{
				g2.Dispose();
			}
		}
		return backImage2;
	}
	
	/// <summary>
	/// Keeps the colour channels of bitmap and takes alpha from the mask's first (blue) byte. The
	/// mask must cover bitmap's full size or LockBits fails.
	/// </summary>
	public static Bitmap CopyAlphaFromMask(Bitmap bitmap, Bitmap mask)
	{
		int width = bitmap.Width;
		int height = bitmap.Height;
		Rectangle rectangle = new Rectangle(0, 0, width, height);
		Bitmap img = new Bitmap(width, height, PixelFormat.Format32bppArgb);
		BitmapData bitmapData = mask.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		BitmapData bitmapData2 = bitmap.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		BitmapData bitmapData3 = img.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
		for (int i = 0; i < height; i++)
		{
			unsafe
			{
				byte* ptr = (byte*)(void*)bitmapData.Scan0 + i * bitmapData.Stride;
				byte* ptr2 = (byte*)(void*)bitmapData2.Scan0 + i * bitmapData2.Stride;
				byte* ptr3 = (byte*)(void*)bitmapData3.Scan0 + i * bitmapData3.Stride;
				for (int j = 0; j < width; j++)
				{
					ptr3[4 * j] = ptr2[4 * j];
					ptr3[4 * j + 1] = ptr2[4 * j + 1];
					ptr3[4 * j + 2] = ptr2[4 * j + 2];
					ptr3[4 * j + 3] = ptr[4 * j];
				}
			}
		}
		mask.UnlockBits(bitmapData);
		bitmap.UnlockBits(bitmapData2);
		img.UnlockBits(bitmapData3);
		return img;
	}
	
	/// <summary>
	/// Uses the width difference for both x and y, so it assumes square images. Canvas 112 and
	/// image 40 put the image at (36,36).
	/// </summary>
	public static Bitmap CenterOnCanvas(Bitmap image, Bitmap canvas)
	{
		Bitmap bitmap = new Bitmap(canvas);
		int num = (canvas.Width - image.Width) / 2;
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.DrawImage(image, num, num);
		}
		return bitmap;
	}
	
	public static Bitmap ArrangeAroundCenter(Bitmap background, Bitmap bottom, Bitmap center, Bitmap left, Bitmap right, Bitmap top)
	{
		Bitmap bitmap = new Bitmap(background);
		// num centres a part. num2 places the outer parts: width 120 and part 24 give num 48, num2
		// 12, and the far side at 2*48-12 = 84. A part wider than num gives a negative num2.
		int num = (bitmap.Width - bottom.Width) / 2;
		int num2 = (num - bottom.Width) / 2;
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.DrawImageUnscaled(top, num, num2);
			graphics.DrawImageUnscaled(center, num, num);
			graphics.DrawImageUnscaled(bottom, num, 2 * num - num2);
			graphics.DrawImageUnscaled(left, num2, num);
			graphics.DrawImageUnscaled(right, 2 * num - num2, num);
		}
		return bitmap;
	}
	
	/// <summary>
	/// The fixed coordinates reach 111, so all lines show only on a mask at least 112 pixels wide.
	/// The thicker diagonals join the ends of neighbouring brackets.
	/// </summary>
	public static Bitmap DrawConnectorLinks(Bitmap mask, Color backColor, Color lineColor, BrushFactory factory)
	{
		Bitmap result;
		using (Bitmap bitmap = CreateSolidSquare(backColor, mask.Width, factory))
		{
			Pen p;
			Pen p2;
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				p = factory.GetPen(lineColor, 1);
				g.DrawLines(p, new Point[]
				{
					new Point(36, 25),
					new Point(36, 0),
					new Point(75, 0),
					new Point(75, 25)
				});
				g.DrawLines(p, new Point[]
				{
					new Point(86, 36),
					new Point(111, 36),
					new Point(111, 75),
					new Point(86, 75)
				});
				g.DrawLines(p, new Point[]
				{
					new Point(75, 86),
					new Point(75, 111),
					new Point(36, 111),
					new Point(36, 86)
				});
				g.DrawLines(p, new Point[]
				{
					new Point(25, 75),
					new Point(0, 75),
					new Point(0, 36),
					new Point(25, 36)
				});
				p2 = factory.GetPen(lineColor, 2);
				g.DrawLine(p2, new Point(36, 25), new Point(25, 36));
				g.DrawLine(p2, new Point(75, 25), new Point(86, 36));
				g.DrawLine(p2, new Point(86, 75), new Point(75, 86));
				g.DrawLine(p2, new Point(36, 86), new Point(25, 75));
			}
			result = CopyAlphaFromMask(bitmap, mask);
		}
		return result;
	}
}
