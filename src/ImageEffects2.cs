/*
 * Turns an image grey by drawing it into a new bitmap through a cached luminance colour matrix,
 * multiplies two 5×5 matrices, and declares virtual Enter, Visit, Leave and Exit hooks with empty
 * bodies for element types and paint contexts.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

internal partial class ImageEffects2
{
    /// <summary>
    /// Filled lazily by GetColorMatrix and then reused by every later call.
    /// </summary>
    private static ColorMatrix colorMatrix;

    /// <summary>
    /// Both inputs must be at least 5×5; entry [row][column] of the result is the sum over term of
    /// second[row][term] times first[term][column], so second is the left factor. Example: when
    /// first is the identity, the result equals second.
    /// </summary>
    internal static ColorMatrix MultiplyMatrices(System.Single[][] first, System.Single[][] second)
    {
        System.Int32 size = 5;
        System.Int32 column;
        System.Int32 index;
        System.Int32 row;
        System.Int32 term;
        System.Int32 line;
        System.Single[][] result = new System.Single[size][];

        for (line = 0; line < size; line++)
        {
            result[line] = new System.Single[size];
        }

        System.Single sum;
        System.Single[] columnValues = new System.Single[size];

        // Copying one column of first into columnValues lets the inner loops reuse it for all five
        // rows of second.
        for (column = 0; column < size; column++)
        {
            for (index = 0; index < size; index++)
            {
                columnValues[index] = first[index][column];
            }

            for (row = 0; row < size; row++)
            {
                System.Single[] rowValues = second[row];
                sum = 0f;
                for (term = 0; term < size; term++)
                {
                    sum = sum + rowValues[term] * columnValues[term];
                }

                result[row][column] = sum;
            }
        }

        return new ColorMatrix(result);
    }

    public static Image ApplyColorMatrix(Image image)
    {
        // ClearColorKey leaves no transparent colour range, so only the matrix changes the pixels.
        ImageAttributes attributes = new ImageAttributes();
        attributes.ClearColorKey();
        attributes.SetColorMatrix(GetColorMatrix());

        Size size = image.Size;
        // The caller owns the returned bitmap; the source image is only read.
        Bitmap bitmap = new Bitmap(size.Width, size.Height);

        Graphics graphics = Graphics.FromImage(bitmap);
        graphics.DrawImage(image,
                          new Rectangle(0, 0, size.Width, size.Height),
                          0, 0, size.Width, size.Height,
                          GraphicsUnit.Pixel, attributes);
        graphics.Dispose();
        attributes.Dispose();

        return bitmap;
    }

    /// <summary>
    /// The grey-scale matrix that ApplyColorMatrix uses, made on first use: each colour channel
    /// becomes the pixel's luminance, alpha is kept.
    /// </summary>
    internal static ColorMatrix GetColorMatrix()
    {
        if (colorMatrix == null)
        {
            // Example: a pure red pixel (255, 0, 0) becomes about (76, 76, 76), since 0.299 × 255
            // ≈ 76.2, while its alpha passes through the fourth row unchanged.
            colorMatrix = new ColorMatrix(new float[][]
            {
                new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
        }
        return colorMatrix;
    }

    /// <summary>
    /// Subclasses override only the hooks they need; the rest stay no-ops.
    /// </summary>
    public virtual void Visit(SwitchElement element)
    {
    }

    public virtual void Visit(RenderElement element)
    {
    }

    public virtual void Enter(RenderElement element)
    {
    }

    public virtual void Leave(RenderElement element)
    {
    }

    public virtual void Exit(RenderElement element)
    {
    }

    public virtual void Visit(PanelElement element)
    {
    }

    public virtual void Visit(GridElement element)
    {
    }

    public virtual void Enter(PanelElement element)
    {
    }

    public virtual void Visit(LineElement element)
    {
    }

    public virtual void Leave(PanelElement element)
    {
    }

    public virtual void Visit(ShapeElement element)
    {
    }

    public virtual void Enter(GridElement element)
    {
    }

    public virtual void Visit(ImageElement element)
    {
    }

    public virtual void Enter(LineElement element)
    {
    }

    public virtual void Visit(PaintContext context)
    {
    }

    public virtual void Enter(PaintContext context)
    {
    }

    public virtual void Exit(PanelElement element)
    {
    }

    public virtual void Visit(Graphics graphics, Control control, Anchor anchor)
    {
    }

    public virtual void Visit(LabelElement element)
    {
    }

    public virtual void Enter(LabelElement element)
    {
    }

    public virtual void Leave(LabelElement element)
    {
    }

}
