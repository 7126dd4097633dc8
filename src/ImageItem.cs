using System.ComponentModel;
using System.Drawing;

internal sealed class ImageItem : BindableComponent
{
    #region Properties (2) 

    /// <summary>
    ///     A bind-all-Images image object. Also sets the preview image.
    /// </summary>
    public override Image Image
    {
        get
        {
            return base.Image;
        }
        set
        {
            base.Image = value;
            // Assigning Image also overwrites PreviewImage, so a preview set directly lasts only
            // until the next Image assignment.
            PreviewImage = value;
        }
    }

    /// <summary>
    ///     Implements an Image object.
    /// </summary>
    [Browsable(false)]
    public override Image PreviewImage
    {
        get
        {
            return base.PreviewImage;
        }
        set
        {
            base.PreviewImage = value;
        }
    }

    #endregion Properties 
}
