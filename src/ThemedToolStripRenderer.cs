using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

#region Global Support Classes

/// <summary>
/// Provides a custom ToolStripRenderer.
/// </summary>
internal sealed class ThemedToolStripRenderer : ToolStripProfessionalRenderer
{
    /// <summary>
    /// Brushes and pen are built once from the theme stores at construction, so later changes to
    /// those stores are not picked up by this renderer.
    /// </summary>
    private System.Drawing.SolidBrush menuStripBeginBrush;
    private System.Drawing.SolidBrush menuStripBorderBrush;
    private System.Drawing.SolidBrush menuStripEndBrush;
    private System.Drawing.SolidBrush backgroundBrush;
    private System.Drawing.SolidBrush backgroundShadowBrush;
    private System.Drawing.Pen toolStripBorderPen;
    #region Fields
    private ThemedColorTable _base;
    private AppState _background;
    private bool _rounded;
    #endregion

    #region Identity
    /// <summary>
    /// Initialize a new instance of the ThemedToolStripRenderer class.
    /// </summary>
    /// <param name="background">Reference to the background class.</param>
    public ThemedToolStripRenderer(AppState background)
        : base(new ThemedColorTable(background))
    {
        // ColorTable is the table passed to the base constructor, so this cast always succeeds and
        // gives typed access to the extra colour getters.
        _base = (ThemedColorTable)ColorTable;
        _background = background;
        RoundedEdges = false;

        menuStripBeginBrush = new SolidBrush(background.GetCacheStore().MenuStripGradientBegin());
        menuStripBorderBrush = new SolidBrush(background.GetCacheStore().MenuStripBorder());
        menuStripEndBrush = new SolidBrush(background.GetCacheStore().MenuStripGradientEnd());
        backgroundBrush = new SolidBrush(background.GetTableStore().BackGround());
        backgroundShadowBrush = new SolidBrush(background.GetTableStore().BackGroundShadow());
        toolStripBorderPen = new Pen(background.GetTableStore().Border());
        // SetHighlightEnabled writes _rounded, so this turns on the white overlay over the upper
        // half of selected menu items by default, separately from RoundedEdges.
        SetHighlightEnabled(true);
    }
    #endregion

    #region StatusStripSizingGripBounds
    /// <summary>
    /// Coordinates to use when drawing a sizing grip.
    /// </summary>
    private static Rectangle[] _statusStripSizingGripBounds = new Rectangle[]
    {
        new Rectangle(6, 0, 1, 1), new Rectangle(6, 2, 1, 1), new Rectangle(6, 4, 1, 1), new Rectangle(6, 6, 1, 1),
        new Rectangle(4, 2, 1, 1), new Rectangle(4, 4, 1, 1), new Rectangle(4, 6, 1, 1),
        new Rectangle(2, 4, 1, 1), new Rectangle(2, 6, 1, 1),
        new Rectangle(0, 6, 1, 1)
    };
    #endregion

    #region HighlightEnabled
    /// <summary>
    /// Gets whether a light overlay is drawn over the upper half of highlighted items.
    /// </summary>
    public bool GetHighlightEnabled() { return _rounded; }

    /// <summary>
    /// Sets whether a light overlay is drawn over the upper half of highlighted items.
    /// </summary>
    public void SetHighlightEnabled(bool value) { _rounded = value; }
    #endregion

    #region ApplyRounding
    /// <summary>
    /// Applies the current defined rounding style to the provided rectangle.
    /// </summary>
    /// <param name="rect">Rectangle to convert into rounded rectangle.</param>
    /// <param name="radius">Rounding radius to apply.</param>
    /// <returns>Modified GraphicPath instance.</returns>
	private static GraphicsPath ApplyRounding(RectangleF rect, float radius)
    {
        // Cannot round with negative radius
        if (radius <= 0f)
        {
            // A zero or negative radius yields a plain closed rectangle, so callers may pass 0 to
            // mean square corners.
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(rect);
            path.CloseFigure();

            return path;
        }

        // Never round more than half the minimum dimension
        if (radius >= (Math.Min(rect.Width, rect.Height) / 2.0f))
            return ApplyRounding(rect);

        // Each corner arc sits in a square of side 2*radius; e.g. radius 3 on a 20x10 rect gives
        // 6x6 arc boxes at the four corners.
        float diameter = radius * 2.0f;
        SizeF sizeF = new SizeF(diameter, diameter);
        RectangleF arc = new RectangleF(rect.Location, sizeF);
        GraphicsPath roundedPath = new GraphicsPath();

        // top left arc  
        roundedPath.AddArc(arc, 180, 90);

        // top right arc  
        arc.X = rect.Right - diameter;
        roundedPath.AddArc(arc, 270, 90);
        // bottom right arc  
        arc.Y = rect.Bottom - diameter;
        roundedPath.AddArc(arc, 0, 90);

        // bottom left arc 
        arc.X = rect.Left;
        roundedPath.AddArc(arc, 90, 90);
        roundedPath.CloseFigure();

        return roundedPath;
    }
	#endregion

    #region ApplyRounding
    /// <summary>
    /// Applies the current defined rounding style to the provided rectangle.
    /// </summary>
    /// <param name="rect">Rectangle to convert into rounded rectangle.</param>
    /// <returns>Modified GraphicPath instance.</returns>
    private static GraphicsPath ApplyRounding(RectangleF rect)
    {
        float diameter;
        RectangleF arc;
        GraphicsPath path = new GraphicsPath();

        try
        {
            // When the radius is too large, the shorter side becomes the arc diameter, giving a
            // pill shape; e.g. 40x10 gives two half-circles of diameter 10 joined by straight
            // edges.
            if (rect.Width > rect.Height)
            {
                // horizontal rectangle
                diameter = rect.Height;
                SizeF sizeF = new SizeF(diameter, diameter);
                RectangleF capArc = new RectangleF(rect.Location, sizeF);
                path.AddArc(capArc, 90, 180);
                capArc.X = rect.Right - diameter;
                path.AddArc(capArc, 270, 180);
            }
            else if (rect.Width < rect.Height)
            {// vertical rectangle
                diameter = rect.Width;

                SizeF sizeF = new SizeF(diameter, diameter);
                arc = new RectangleF(rect.Location, sizeF);
                path.AddArc(arc, 180, 180);
                arc.Y = rect.Bottom - diameter;
                path.AddArc(arc, 0, 180);
            }
            else
            {
                // A square rectangle has no straight edges left, so it becomes a circle or
                // ellipse.
                path.AddEllipse(rect);
            }
        }
        catch
        {
            // If adding the arcs throws, an ellipse over the same bounds is used instead, so a
            // path is always returned.
            path.AddEllipse(rect);
        }
        finally
        {
            // The figure is closed in every case, including after the fallback ellipse.
            path.CloseFigure();
        }
        return path;
    }
	#endregion

    #region OnRenderMenuItemBackground
    /// <summary>
    /// Raises the RenderMenuItemBackground event.
    /// </summary>
    /// <param name="e">An ToolStripItemRenderEventArgs containing the event data.</param>
    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
        if (e.Item.Enabled)
        {
            // Pressed items on the top-level menu bar keep the base rendering because they are
            // handled differently from dropdown items.
            bool mainMenu = e.Item.Owner is MenuStrip;
            if (mainMenu && e.Item.Pressed)
            {
                // Draw the standard background.
                base.OnRenderMenuItemBackground(e);
            }
            else
            {
                if (e.Item.Selected)
                {
                    // make the highlight slightly smaller than the size of the menu item.
                    Rectangle rect = e.Item.ContentRectangle;
                    // Top-level items get a box inset by 2 on the left and 3 on the right, raised
                    // by 2 and grown 3 taller; dropdown items keep their width and gain 1 pixel
                    // upward.
                    Rectangle darkRect = mainMenu
                        ? new Rectangle(rect.X + 2, rect.Y - 2, rect.Width - 5, rect.Height + 3)
                        : new Rectangle(rect.X, rect.Y - 1, rect.Width, rect.Height + 1);

                    Color borderColor = ColorTable.MenuItemBorder;
                    Color topColor;
                    Color bottomColor;
                    if (mainMenu)
                    {
                        topColor = ColorTable.MenuItemSelectedGradientBegin;
                        bottomColor = ColorTable.MenuItemSelectedGradientEnd;
                    }
                    else
                    {
                        topColor = ColorTable.MenuItemSelected;
                        // An empty bottom colour makes the 6-argument overload fill with a single
                        // solid colour rather than a gradient.
                        bottomColor = Color.Empty;
                    }

                    DrawObjectOnGraphics(e.Graphics, darkRect, topColor, bottomColor, borderColor, GetHighlightEnabled());
                }
            }
        }
    }
	#endregion

    #region OnRenderToolStripBorder
    /// <summary>
    /// Raises the OnRenderToolStripBorder event.
    /// </summary>
    /// <param name="e">An ToolStripRenderEventArgs containing the event data.</param>
    protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
    {
        // don't need an edge drawn around us.
        if (e.ToolStrip is StatusStrip)
        {
            return;
        }

        if (e.ToolStrip is MenuStrip)
        {
            base.OnRenderToolStripBorder(e);
        }
        // A drop down has been opened so indicate this using a border.
        else if (e.ToolStrip is ToolStripDropDown)
        {
            base.OnRenderToolStripBorder(e);
            return;
        }
        else
        {
            Rectangle toolArea = e.ToolStrip.ClientRectangle;
            // Width and height are reduced by 1 because DrawRectangle includes the right and
            // bottom pixel edges; without it those edges are clipped off.
            e.Graphics.DrawRectangle(toolStripBorderPen, new Rectangle(toolArea.Location, new Size(toolArea.Width - 1, toolArea.Height - 1)));
        }
    }
    #endregion

    #region OnRenderToolStripBackground
    /// <summary>
    /// Raises the RenderToolStripBackground event.
    /// </summary>
    /// <param name="e">An ToolStripRenderEventArgs containing the event data.</param>
    protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
    {
        if (e.ToolStrip is StatusStrip)
        {
            base.OnRenderToolStripBackground(e);
            return;
        }

        if (e.ToolStrip is MenuStrip)
        {
            base.OnRenderToolStripBackground(e);
            return;
        }

        if (e.ToolStrip is ToolStripDropDown)
        {
            base.OnRenderToolStripBackground(e);
            return;
        }
        else
        {
            // Fill in entire area with the background color
            e.Graphics.FillRectangle(backgroundBrush, e.ToolStrip.ClientRectangle);
        }
    }
    #endregion

    #region OnRenderStatusStripSizingGrip
    /// <summary>
    /// Raises the RenderStatusStripSizingGrip event.
    /// </summary>
    /// <param name="e">An ToolStripRenderEventArgs containing the event data.</param>
    protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
    {
        Graphics g = e.Graphics;
        StatusStrip statusStrip = e.ToolStrip as StatusStrip;

        // Draw sizing grip on bottom right corner
        if (statusStrip != null)
        {
            Rectangle sizeGripBounds = statusStrip.SizeGripBounds;

            // A hidden or collapsed grip has empty bounds, and nothing is drawn.
            if (GripGeometry.IsRectAreaEmpty(sizeGripBounds))
            {
                return;
            }

            Rectangle[] baseBounds = new Rectangle[_statusStripSizingGripBounds.Length];
            Rectangle[] shadowBounds = new Rectangle[_statusStripSizingGripBounds.Length];

            for (int i = 0; i < _statusStripSizingGripBounds.Length; i++)
            {
                Rectangle baseBound = _statusStripSizingGripBounds[i];

                // In right-to-left layout the dot pattern is mirrored inside the grip box so the
                // grip sits in the other corner.
                if (statusStrip.RightToLeft == RightToLeft.Yes)
                    baseBound.X = sizeGripBounds.Width - baseBound.X - baseBound.Width;

                // The pattern is 7 pixels tall and is placed 12 pixels up from the grip bottom.
                baseBound.Offset(sizeGripBounds.X, sizeGripBounds.Bottom - 12);
                shadowBounds[i] = baseBound;

                // Each base dot is shifted one pixel up and toward the inner side of its shadow;
                // the shadow is painted second so it shows on top where they overlap.
                if (statusStrip.RightToLeft == RightToLeft.Yes)
                    baseBound.Offset(1, -1);
                else
                    baseBound.Offset(-1, -1);

                baseBounds[i] = baseBound;
            }

            g.FillRectangles(menuStripEndBrush, baseBounds);
            g.FillRectangles(menuStripBorderBrush, shadowBounds);
        }
    }
    #endregion

    #region OnRenderGrip
    /// <summary>
    /// Raises the RenderGrip event.
    /// </summary>
    /// <param name="e">An ToolStripGripRenderEventArgs containing the event data.</param>
    protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
    {
        Graphics g = e.Graphics;
        Rectangle gripBounds = e.GripBounds;
        ToolStrip toolStrip = e.ToolStrip;

        // Check RightToLeft
        bool rtl = (e.ToolStrip.RightToLeft == RightToLeft.Yes);
        int gripHeight = (toolStrip.Orientation == Orientation.Horizontal) ? gripBounds.Height : gripBounds.Width;
        int gripWidth = (toolStrip.Orientation == Orientation.Horizontal) ? gripBounds.Width : gripBounds.Height;

        const int gripSize = 4;
        // Dots are spaced 4 pixels apart with 8 pixels of margin; e.g. height 25 gives (25-8)/4 =
        // 4, then +1 makes 5 dots.
        int moveProgress = (gripHeight - (gripSize * 2)) / gripSize;

        if (moveProgress > 0)
        {
            moveProgress += 1;
            // Menu bars start the dot column 2 pixels lower.
            int GripMargin = (toolStrip is MenuStrip) ? 2 : 0;

            Rectangle[] gripPoints = new Rectangle[moveProgress];

            int yPos = 5 + GripMargin;
            int xPos = gripWidth / 2;
            for (int i = 0; i < moveProgress; i++)
            {
                gripPoints[i] = (toolStrip.Orientation == Orientation.Horizontal) ?
                        new Rectangle(xPos, yPos, 1, 1) :
                        new Rectangle(yPos, xPos, 1, 1);

                yPos += (gripSize);
            }

            // Shadow offset is mirrored for right-to-left so the shadow falls toward the opposite
            // side.
            int shadow = (rtl) ? 2 : -2;

            if (rtl)
                for (int i = 0; i < moveProgress; i++)
                    gripPoints[i].Offset(-shadow, 0);

            Brush pointBrush = backgroundShadowBrush;

            // Draw the largest amount points in shadow color
            for (int i = 0; i < moveProgress - 1; i++)
                g.FillRectangle(pointBrush, gripPoints[i]);

            // Transform Grip to shadow location
            for (int i = 0; i < moveProgress; i++)
                gripPoints[i].Offset(shadow, -2);

            // Draw all grip points in new location
            g.FillRectangles(pointBrush, gripPoints);

            // Transform Grip back to original location
            for (int i = 0; i < moveProgress; i++)
                gripPoints[i].Offset(-2 * shadow, 0);

            // Draw grip points over shadow
            g.FillRectangles(pointBrush, gripPoints);
        }
    }
    #endregion

    #region OnRenderButtonBackground
    /// <summary>
    /// Raises the RenderButtonBackground event.
    /// </summary>
    /// <param name="e">An ToolStripItemRenderEventArgs containing the event data.</param>
    protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
    {
        ToolStripButton button = e.Item as ToolStripButton;

        // Is this an enabled ToolStripButton?
        if (button != null && button.Enabled)
        {
            // Only hovered or checked buttons get a custom background; others draw nothing here,
            // and disabled or non-button items go to the base.
            if (button.Selected || button.Checked)
            {
                Color border;
                Color top;
                Color middle;
                Color bottom;
                // One pixel is taken off width and height so the border drawn later stays inside
                // the button.
                Rectangle rectangle = new Rectangle(0, 0, button.Width - 1, button.Height - 1);

                if (button.Checked)
                {
                    if (button.Selected)
                    {
                        // Use mouse down from starter color
                        border = _base.GetBorderColor();
                        top = _base.GetSelectedColor();
                        middle = _base.GetSelectedColor();
                        bottom = _base.GetSelectedColor();
                    }
                    else
                    {
                        // Use checked down from starter color
                        border = _base.GetSelectedBorderColor();
                        top = ColorTable.ButtonCheckedGradientBegin;
                        middle = ColorTable.ButtonCheckedGradientMiddle;
                        bottom = ColorTable.ButtonCheckedGradientEnd;
                    }
                }
                else
                {
                    if (button.Pressed)
                    {
                        // Use mouse down from provided colors
                        border = ColorTable.ButtonPressedBorder;
                        top = ColorTable.ButtonPressedGradientBegin;
                        middle = ColorTable.ButtonPressedGradientMiddle;
                        bottom = ColorTable.ButtonPressedGradientEnd;
                    }
                    else
                    {
                        // Use mouse over from provided colors
                        border = ColorTable.ButtonSelectedBorder;
                        top = ColorTable.ButtonSelectedGradientBegin;
                        middle = ColorTable.ButtonSelectedGradientMiddle;
                        bottom = ColorTable.ButtonSelectedGradientEnd;
                    }
                }

                DrawObjectOnGraphics(e.Graphics, rectangle, top, middle, bottom, border, false);
            }
        }
        else
            base.OnRenderButtonBackground(e);
    }
    #endregion

    #region Initialize
    /// <summary>
    /// Called when renderer applied to ToolStrip.
    /// </summary>
    /// <param name="ts">Parent ToolStrip.</param>
    protected override void Initialize(ToolStrip ts)
    {
        base.Initialize(ts);
        // Adds one pixel to the grip margin on every side; note the padding is rebuilt from All,
        // which discards any unequal per-side values.
        ts.GripMargin = new Padding(ts.GripMargin.All + 1);
    }
    #endregion

    #region OnRenderOverflowButtonBackground
    /// <summary>
    /// Raises the RenderOverflowButtonBackground event.
    /// </summary>
    /// <param name="e">An ToolStripItemRenderEventArgs containing the event data.</param>
    protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
    {
        // Remember the current colors
        Color orArrow = _background.GetMapStore().MenuArrow();

        // Change the colors for use in arrow drawing
        if (e.Item.Pressed)
            _background.GetMapStore().MenuArrow(_background.GetLookupTwo().ButtonPressed());

        // Call base class for actual processing
        base.OnRenderOverflowButtonBackground(e);

        // Restore the colors before we changed them
        if (e.Item.Pressed)
            _background.GetMapStore().MenuArrow(orArrow);
    }
    #endregion

    #region OnRenderArrow
    /// <summary>
    /// Raises the RenderArrow event.
    /// </summary>
    /// <param name="e">An ToolStripArrowRenderEventArgs containing the event data.</param>
    protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
    {
        // Menu colors change depending on being selected
        e.ArrowColor = (e.Item.Selected ? _background.GetIndexStore().MenuArrowSelected() : _background.GetMapStore().MenuArrowNormal());

        // Use base class to finish the rest
        base.OnRenderArrow(e);
    }
    #endregion

    #region OnRenderItemCheck
    /// <summary>
    /// Raises the RenderItemCheck event.
    /// </summary>
    /// <param name="e">An ToolStripItemImageRenderEventArgs containing the event data.</param>
    protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
    {
        using (ImageAttributes attributes = new ImageAttributes())
        {
            // Create a recolor color map appropriate to whether item is selected or not
            Color newMenuItemBack = (e.Item.Selected ? _background.GetIndexStore().MenuItemCheckSelectedRectangle() : _background.GetMapStore().MenuItemCheckRectangle());
            Color newMenuItemSelectedCheck =(e.Item.Selected ? _background.GetIndexStore().MenuItemCheckSelected(): _background.GetMapStore().MenuItemCheck());
            Color newMenuItemCheck = _background.GetMapStore().MenuItemCheckBorder();

            // Create and fill in the recolor color map
            ColorMap[] colorMap = new ColorMap[1];
            colorMap[0] = new ColorMap();
            // Pixels of exactly this colour in the check image are remapped to the item background
            // colour; other pixels are drawn unchanged.
            colorMap[0].OldColor = Color.FromArgb(4, 2, 4);
            colorMap[0].NewColor = newMenuItemBack;
            attributes.SetRemapTable(colorMap);

            // Fill in selected background using the needed color
            using (SolidBrush brush = new SolidBrush(newMenuItemSelectedCheck))
                e.Graphics.FillRectangle(brush, e.ImageRectangle);

            // Perform recolor of the image
            e.Graphics.DrawImage(e.Image, e.ImageRectangle, 0, 0, e.Image.Width, e.Image.Height, GraphicsUnit.Pixel, attributes);

            // Finall draw the border around the image
            using (Pen border = new Pen(newMenuItemCheck))
                e.Graphics.DrawRectangle(border, e.ImageRectangle);
        }
    }
    #endregion

    #region OnRenderSeparator
    /// <summary>
    /// Raises the RenderSeparator event.
    /// </summary>
    /// <param name="e">An ToolStripSeparatorRenderEventArgs containing the event data.</param>
    protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
    {
        Rectangle separatorBounds = e.Item.ContentRectangle;

        if (e.Vertical)
        {
            using (Pen shadow = new Pen(_background.GetTableStore().SeparatorDark()))
                e.Graphics.DrawLine(shadow, separatorBounds.X, separatorBounds.Y, separatorBounds.X, separatorBounds.Y + separatorBounds.Height);

            using (Pen highlight = new Pen(_background.GetTableStore().SeparatorLight()))
                e.Graphics.DrawLine(highlight, separatorBounds.X + 1, separatorBounds.Y, separatorBounds.X + 1, separatorBounds.Y + separatorBounds.Height);
        }
        else
        {
            int left = separatorBounds.X;
            int right = separatorBounds.X + separatorBounds.Width;

            ToolStripDropDownMenu menuStrip = e.ToolStrip as ToolStripDropDownMenu;

            if (menuStrip != null)
            {
                // Dropdown padding is excluded so horizontal separators stop short of the menu's
                // left and right padding.
                left += menuStrip.Padding.Left;
                right -= menuStrip.Padding.Right;
            }

            using (Pen shadow = new Pen(_background.GetTableStore().SeparatorDark()))
                e.Graphics.DrawLine(shadow, left, separatorBounds.Y, right, separatorBounds.Y);

            using (Pen highlight = new Pen(_background.GetTableStore().SeparatorLight()))
                e.Graphics.DrawLine(highlight, left, separatorBounds.Y + 1, right, separatorBounds.Y + 1);
        }
    }
    #endregion

    #region OnRenderItemText
    /// <summary>
    /// Raises the RenderItemText event.
    /// </summary>
    /// <param name="e">An ToolStripItemTextRenderEventArgs containing the event data.</param>
    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        // Assume no color from the start
        Color color = Color.Black;

        // Special case for StatusStrip
        ToolStrip ts = e.ToolStrip;
        if (ts is StatusStrip)
        {
            if (e.Item.Selected)
            {
                color = _background.GetCacheStore().TextHighlight();
            }
            else
            {
                color = _background.GetCacheStore().Text();
            }
        }
        else if (ts is MenuStrip)
        {
            // A missing or non-button item counts as unchecked.
            bool checkedItem = (e.Item as ToolStripButton)?.Checked ?? false;

            // Based on need the color will be based around the exact situation
            if (!e.Item.Enabled)
            {
                color = _background.GetTreeStore().MenuItemDisabledRevert();
            }
            else if ((e.Item is ToolStripButton stripButton) && stripButton.Pressed)
            {
                color = _background.GetSelectionStore().ButtonText();
            }
            else if (e.Item.Selected && checkedItem)
            {
                color = _background.GetFilterStore().MenuItemCheckedText();
            }
            else if (e.Item.Selected)
            {
                color = _background.GetGridStore().MenuText();
            }
            else if (checkedItem)
            {
                color = _background.GetViewStore().MenuItemCheckedButtonText();
            }
            else
            {
                color = _background.GetListStore().MenuText();
            }
        }
        else if (ts is ToolStripDropDown)
        {
            bool checkedItem = (e.Item is ToolStripButton button) && button.Checked;

            // Based on need the color will be based around the exact situation
            if (!e.Item.Enabled)
            {
                color = _background.GetTreeStore().MenuItemDisabledRevert();
            }
            else if ((e.Item is ToolStripButton toolStripButton) && toolStripButton.Pressed)
            {
                color = _background.GetSelectionStore().ButtonText();
            }
            else if (e.Item.Selected && checkedItem)
            {
                color = _background.GetFilterStore().MenuItemCheckedText();
            }
            else if (e.Item.Selected)
            {
                color = _background.GetGridStore().MenuText();
            }
            else if (checkedItem)
            {
                color = _background.GetViewStore().MenuItemCheckedButtonText();
            }
            else
            {
                color = _background.GetListStore().MenuText();
            }
        }
        else
        {
            // Use disabled text color if not enabled
            if (!e.Item.Enabled)
            {
                color = _background.GetTreeStore().MenuItemDisabledRevert();
            }
            else
            {
                color = _background.GetListStore().MenuText();
            }
        }

        // TextRenderer (GDI) is used with the item's own format flags, so the base class text
        // drawing is never called.
        TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont,
                              e.TextRectangle, color, e.TextFormat);
    }
	#endregion

    #region DrawObjectOnGraphics
    private static void DrawObjectOnGraphics(Graphics g, Rectangle rectangle, Color backColorTop, Color borderColor, bool round)
    {
        // Both middle and bottom are empty, which selects the solid fill path below.
        DrawObjectOnGraphics(g, rectangle, backColorTop, Color.Empty, Color.Empty, borderColor, round);
    }

    private static void DrawObjectOnGraphics(Graphics g, Rectangle rectangle, Color backColorTop, Color backColorBottom, Color borderColor, bool round)
    {
        DrawObjectOnGraphics(g, rectangle, backColorTop, Color.Empty, backColorBottom, borderColor, round);
    }

    private static void DrawObjectOnGraphics(Graphics g, Rectangle rectangle, Color backColorTop, Color backColorMiddle, Color backColorBottom, Color borderColor, Boolean round)
    {
        // Split the area into an upper and a lower half
        RectangleF upperHalf = new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height / 2f);
        RectangleF lowerHalf = new RectangleF(rectangle.X, rectangle.Y + rectangle.Height / 2f, rectangle.Width, rectangle.Height / 2f);

        // Create a solid brush if only a top value has been provided (Empty middle and bottom colors)
        if ((backColorMiddle.IsEmpty) && (backColorBottom.IsEmpty))
        {
            using (SolidBrush solidBrush = new SolidBrush(backColorTop))
                g.FillRectangle(solidBrush, rectangle);
        }
        // Create of a gradient if either a top or both top and bottom colors are different
        // as well as an optional middle blend color.
        else if (backColorMiddle.IsEmpty)
            GradientPainter.FillGradient(rectangle, backColorTop, backColorBottom, LinearGradientMode.Vertical, g, null);
        else
        {
            // With a middle colour the area is filled as two gradients meeting at half height;
            // e.g. height 21 splits into halves of 10.5 each.
            GradientPainter.FillGradient(upperHalf, backColorTop, backColorMiddle, LinearGradientMode.Vertical, g);
            GradientPainter.FillGradient(lowerHalf, backColorMiddle, backColorBottom, LinearGradientMode.Vertical, g);
        }

        // Enable glass reflection
        if (round == true)
        {
            // A white overlay at alpha 120 over the upper half gives the glass look; the brush and
            // the border pen below are released once drawn.
            using (SolidBrush overlay = new SolidBrush(Color.FromArgb(120, Color.White)))
                g.FillRectangle(overlay, upperHalf);
        }

        // Draw a rectangular border around the outside of the object
        if (borderColor.A > 0)
            using (Pen borderPen = new Pen(borderColor))
                g.DrawRectangle(borderPen, rectangle);
    }

    private static void FillRoundedRectangle(Graphics g, Brush brush, Rectangle r, int radius)
    {
        float x = Convert.ToSingle(r.X);
        float y = Convert.ToSingle(r.Y);
        float width = Convert.ToSingle(r.Width);
        float height = Convert.ToSingle(r.Height);
        float radiusf = Convert.ToSingle(radius);
        FillRoundedRectangle(g, brush, x, y, width, height, radiusf);
    }

    private static void FillRoundedRectangle(Graphics g, Brush brush, float x, float y, float width, float height, float radius)
    {
        GraphicsPath path = ApplyRounding(new RectangleF(x, y, width, height), radius);
        g.FillPath(brush, path);
    }

    private static void DrawRoundedRectangle(Graphics g, Pen pen, Rectangle r, int radius)
    {
        float x = Convert.ToSingle(r.X);
        float y = Convert.ToSingle(r.Y);
        float width = Convert.ToSingle(r.Width);
        float height = Convert.ToSingle(r.Height);
        float radiusf = Convert.ToSingle(radius);
        DrawRoundedRectangle(g, pen, x, y, width, height, radiusf);
    }

    private static void DrawRoundedRectangle(Graphics g, Pen pen, float x, float y, float width, float height, float radius)
    {
        GraphicsPath path = ApplyRounding(new RectangleF(x, y, width, height), radius);
        g.DrawPath(pen, path);
    }
    #endregion
}
#endregion
