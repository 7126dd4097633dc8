using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

#region ColorHolder2
/// <summary>
/// Holds a single color.
/// </summary>
internal sealed class ColorHolder2
{
    #region Fields
    /// <summary>
    /// Defaults to Color.Empty until a colour is set.
    /// </summary>
    private Color storedColor;
    #endregion

    #region StoredColor
    /// <summary>
    /// Gets the stored color.
    /// </summary>
    public Color GetStoredColor() => storedColor;

    /// <summary>
    /// Sets the stored color.
    /// </summary>
    public void SetStoredColor(Color value) => storedColor = value;
    #endregion
}
#endregion
