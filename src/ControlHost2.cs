/*
 * Hosts a Windows Forms control inside a container item and keeps it in step with the item's
 * layout and painting. AttachControl hides the control, records its font, forwards its mouse moves
 * and adds it to the container's controls. MeasureTip hides it and sizes the item to the control
 * plus a two-pixel margin. DrawTip then places it one pixel inside the display rectangle and shows
 * it again. In design mode the item measures and paints the site name instead, and overflow or a
 * change of host hides the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ControlHost2 : HoverTip
{
    /// <summary>
    /// The control shown over this item; while it is null the item measures as 0 by 0 outside
    /// design mode.
    /// </summary>
    private Control hostedControl;
    /// <summary>
    /// Captured before the control is added to any parent, so the same font can be put back after
    /// each re-parenting.
    /// </summary>
    private Font originalFont;
    private Size originalSize;
    /// <summary>
    /// Starts at the enum's default value, so the first measure raises SizeModeChanging only when
    /// its mode differs from that default.
    /// </summary>
    private ItemMode lastMode;

    public delegate void SizeModeChangingEventHandler(object sender, SizedRenderEventArgs e);

    [Description("Occurs when the SizeMode of the Controls container is changing. if you manually set the size of the control you need to set the Handled flag to true.")]
    public event SizeModeChangingEventHandler SizeModeChanging;

    public Control GetHostedControl()
    {
        return hostedControl;
    }

    /// <summary>
    /// Stores the control first, so ApplySize and later calls see it; a null control is stored too
    /// and skips the wiring below.
    /// </summary>
    public void AttachControl(Control control)
    {
        hostedControl = control;
        ApplySize();

        if (hostedControl != null)
        {
            // Wiring happens only when the item has no site, so a designer-hosted item never adds
            // the real control to its container.
            if (Site == null)
            {
                // Kept hidden until DrawTip has given it a location inside the display rectangle.
                hostedControl.Visible = false;

                originalFont = hostedControl.Font;
                originalSize = hostedControl.Size;

                // Mouse moves over the hosted control would otherwise never reach this item,
                // because the control covers it.
                hostedControl.MouseMove += OnHostedControlMouseMove;

                AddParentChangedHandler(OnParentChanged);
                if (ContainerControl != null)
                    container.AddHostChangedHandler(OnHostChanged);
                if (container != null)
                    container.Controls.Add(hostedControl);

                // make sure the lables font is set to ours and not the parents.
                hostedControl.Font = originalFont;
            }

        }
    }

    /// <summary>
    /// Adds a ShapeElement with centred, unwrapped and untrimmed text to the container's
    /// CachedResult, then moves the hosted control onto the item; nothing happens without a
    /// container.
    /// </summary>
    public override void DrawTip(object sender, ItemPaintArgs e)
    {
        Rectangle bounds;

        if (container != null)
        {
            // Allocate formatting object

            StringFormat strFormat = new StringFormat();

            //Set horizontal alignment of the text.

            strFormat.Alignment = StringAlignment.Center;

            //Set vertical alignment of the text.

            strFormat.LineAlignment = StringAlignment.Center;

            // Set Trimming option to None

            strFormat.Trimming = StringTrimming.None;

            // Set FormatFlags option to NoWrap

            strFormat.FormatFlags |= StringFormatFlags.NoWrap;

            System.Drawing.Point pointAfter;
            if (Site != null)
            {
                // In design mode the site name stands in for the control, and the return keeps the
                // real control hidden.
                if (Site.DesignMode)
                {
                    // Fillout the Result with some details.
                    container.CachedResult.Add(new ShapeElement(container, e.GetGraphics(), displayRectangle, (HoverTip)this, displayRectangle,
                                                       Site.Name,
                                                       strFormat));

                    return;
                }
            }

            // Now display it on the control with its actual text (in case the text has changed...)
            // Fillout the Result with some details.
            container.CachedResult.Add(new ShapeElement(container, e.GetGraphics(), displayRectangle, (HoverTip)this, displayRectangle,
                                                Text,
                                               strFormat));
            if (hostedControl != null)
            {
                // Puts the control back into the container if it was removed from its parent since
                // AttachControl.
                if (hostedControl.Parent == null)
                {
                    container.Controls.Add(hostedControl);
                }

                // The one-pixel offset sits inside the two-pixel margin added in MeasureTip; a
                // display rectangle at (10, 20) puts the control at (11, 21).
                pointAfter = new System.Drawing.Point((bounds = displayRectangle).Left + 1, bounds.Top + 1);

                hostedControl.Location = pointAfter;
                hostedControl.Visible = true;
                hostedControl.BringToFront();
            }
        }

    }

    public override void SetBounds(Rectangle iconDisplayLocation)
    {
        base.SetBounds(iconDisplayLocation);
    }


    /// <summary>
    /// Returns this.size after ApplySize, taken from the site name in design mode, from the hosted
    /// control plus a margin when SupportMultiLanguage is set, and 0 by 0 otherwise.
    /// </summary>
    public override Size MeasureTip(object sender, LayoutContext eventArgs)
    {
        if (Site != null)
        {
            if (Site.DesignMode)
            {
                if (container != null)
                {
                    string designText = Site.Name;
                    System.Drawing.SizeF theSize = eventArgs.GetGraphics().MeasureString(designText, container.Font);

                    // Convert.ToInt32 rounds to the nearest whole pixel, so a measured width of
                    // 41.6 becomes 42; the design-time height is fixed at 20.
                    int width = System.Convert.ToInt32(theSize.Width);

                    // Send our new height and width to the EventArgs
                    this.ApplySize(new System.Drawing.Size(width, 20));

                    return this.size;
                }
            }
        }

        if ((hostedControl != null) && (SupportMultiLanguage))
        {
            // DrawTip makes the control visible again once it has been moved to its new location.
            hostedControl.Visible = false;     // stop from drawing while we resize.


            // Handlers run before the size is read below, so a handler that resizes the hosted
            // control changes the measured size.
            if (lastMode != eventArgs.GetMode())
            {
                lastMode = eventArgs.GetMode();
                SizedRenderEventArgs e = new SizedRenderEventArgs(eventArgs.GetGraphics(), eventArgs.GetMode());
                OnSizeModeChanging(ref e);

            }

            Size hostedSize = hostedControl.Size;
            // One pixel on each side: a 100 by 20 control gives a 102 by 22 item.
            hostedSize.Width += 2;   // 2 pixel margin
            hostedSize.Height += 2;// 2 pixel margin

            // Send our new height and width to the EventArgs
            this.ApplySize(hostedSize);

        }
        else
        {
            // Send our new height and width to the EventArgs
            ApplySize(new Size(0, 0));
        }

        return this.size;
    }

    /// <summary>
    /// Raises Click as a single left-button press at the cursor's current screen coordinates, with
    /// a wheel delta of 0.
    /// </summary>
    public void SimulateClick()
    {
        base.RaiseClick(new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y, 0));
    }

    /// <summary>
    /// Passes the handler the same args object it was given; nothing is raised when no handler is
    /// attached.
    /// </summary>
    public void OnSizeModeChanging(ref SizedRenderEventArgs e)
    {
        if (SizeModeChanging != null)
        {
            SizeModeChanging(this, e);
        }
    }

    private void OnHostedControlMouseMove(object sender, MouseEventArgs e)
    {
        RaiseMouseMove(e);
    }

    /// <summary>
    /// Hides the control once the container's Host no longer matches ContainerControl.
    /// </summary>
    private void OnHostChanged(object sender, System.EventArgs e)
    {
        if (ContainerControl != null)
        {
            if (container.Host != ContainerControl)
            {
                hostedControl.Visible = false;
            }
        }
    }

    /// <summary>
    /// Moves the control into the new ParentControl's collection and restores the saved font, which
    /// the new parent could otherwise replace.
    /// </summary>
    private void OnParentChanged(object sender, System.EventArgs e)
    {
        if (hostedControl != null)
        {
            ParentControl.Controls.Add(hostedControl);
            hostedControl.Font = originalFont;
        }
    }

    internal override void OnStateChanged(ItemMode mode)
    {
        base.OnStateChanged(mode);

        if (ParentWidget != null)
        {
            // In overflow mode the item is not laid out in place, so the hosted control is hidden
            // rather than left at its last location.
            if (ParentWidget.GetMode() == ItemMode.Overflow)
            {
                if (hostedControl != null)
                {
                    hostedControl.Visible = false;
                }
            }
        }
    }
}
