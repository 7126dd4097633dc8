/*
 * Bundles the panel, layout and theme settings objects and the menu font into one object that
 * property grids expand, with getter and setter method pairs for the three settings.
 */
using System.ComponentModel;
using System.Drawing;

/// <summary>
/// Shown through ExpandableValueConverter in property grids.
/// </summary>
[TypeConverter(typeof(ExpandableValueConverter))]
internal sealed class DesignSettings
{
    /// <summary>
    /// Each instance builds its own three settings objects, so two DesignSettings share one only if
    /// a setter passes the same object to both.
    /// </summary>
    private PanelSettings panelSettings = new PanelSettings();

    private LayoutSettings layoutSettings = new LayoutSettings();

    private ThemeSettings themeSettings = new ThemeSettings();

    /// <summary>
    /// Starts as the system menu font, which the SystemFontDefaultValue attribute marks as the reset
    /// value.
    /// </summary>
    private System.Drawing.Font menuFont = System.Drawing.SystemFonts.MenuFont;

    public DesignSettings()
    {
    }

    public PanelSettings PanelSettings()
    {
        return panelSettings;
    }

    /// <summary>
    /// The setters store the passed reference as given, null included.
    /// </summary>
    public void PanelSettings(PanelSettings settings)
    {
        panelSettings = settings;
    }

    public LayoutSettings LayoutSettings()
    {
        return layoutSettings;
    }

    public void LayoutSettings(LayoutSettings settings)
    {
        layoutSettings = settings;
    }

    public ThemeSettings ThemeSettings()
    {
        return themeSettings;
    }

    public void ThemeSettings(ThemeSettings settings)
    {
        themeSettings = settings;
    }

    [SystemFontDefaultValue("MenuFont")]
    public System.Drawing.Font MenuFont
    {
        get
        {
            return menuFont;
        }
        set
        {
            menuFont = value;
        }
    }
}
