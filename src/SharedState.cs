using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.Design.Behavior;

/// <summary>
/// The design surface that the library's components are being designed on; null at run time.
/// </summary>
internal sealed class DesignContext
{
    private readonly IServiceProvider services;

    internal DesignContext(IServiceProvider services)
    {
        this.services = services;
    }

    internal static DesignContext Current { get; set; }

    internal BehaviorService GetBehaviorService()
    {
        return services.GetService(typeof(BehaviorService)) as BehaviorService;
    }
}

/// <summary>
/// The drop-down panels that are open now.
/// </summary>
internal static class EventRegistry
{
    private static readonly List<PanelBase> openPanels = new List<PanelBase>();

    internal static void Register(PanelBase panel)
    {
        if (!openPanels.Contains(panel))
        {
            openPanels.Add(panel);
        }
    }

    internal static void Unregister(PanelBase panel)
    {
        openPanels.Remove(panel);
    }
}

/// <summary>
/// Switches of the window chrome: borderless forms, drop-down shadows and opaque borderless forms
/// (off).
/// </summary>
internal static class FeatureFlags
{
    internal static bool BorderlessForms()
    {
        return true;
    }

    internal static bool DropShadows()
    {
        return true;
    }

    internal static bool OpaqueBorderless()
    {
        return false;
    }
}

/// <summary>
/// Colours of the current theme.
/// </summary>
internal sealed class Theme
{
    public Color ArrowColor { get; set; }

    public Color ShadowColor { get; set; }
}

internal static class ThemeProvider
{
    private static readonly Theme colors = new Theme { ArrowColor = SystemColors.ControlText, ShadowColor = SystemColors.ControlLightLight };

    internal static Theme GetColors()
    {
        return colors;
    }
}
