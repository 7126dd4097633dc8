using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A render element that also carries the cell responsible for it and an optional host control.
/// </summary>
internal sealed class LineElement : RenderElement
{
    #region Fields (2) 

    private Alignment cell;
    private Control host;

    #endregion Fields 

    #region Constructors (1) 

    /// <summary>
    ///     Constructor.
    /// </summary>
    /// <param name="owner">The owner control.</param>
    /// <param name="graphics">The Graphics object.</param>
    /// <param name="bounds">The bounds of the control the owner is assigned to.</param>
    /// <param name="cell">The responsible cell.</param>
    /// <param name="control">If present; the control that receives the event if the mouse press occurs within the bounds of this control.</param>
    public LineElement(Anchor owner, Graphics graphics, Rectangle bounds, Alignment cell, Control control)
        : base(owner, graphics, bounds)
    {
        // Both values go through the setters, and neither is checked for null.
        SetCell(cell);
        SetHost(control);
    }

    #endregion Constructors 

    #region Properties (4) 

    /// <summary>
    ///     Gets the responsible cell.
    /// </summary>
    public Alignment GetCell()
    {
        return cell;
    }

    /// <summary>
    ///     Sets the responsible cell.
    /// </summary>
    public void SetCell(Alignment value)
    {
        cell = value;
    }

    /// <summary>
    ///     The optional contol object. Can be null.
    /// </summary>
    public Control GetHost()
    {
        return host;
    }

    /// <summary>
    ///     The optional contol object. Can be null.
    /// </summary>
    public void SetHost(Control value)
    {
        host = value;
    }

    #endregion Properties 
}
