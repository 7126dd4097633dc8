using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Size mode an item is measured and drawn in: on the anchor, grouped small, or in a drop-down.
/// </summary>
internal enum ItemMode
{
    Large,
    Compact,
    DropDown
}

internal enum ButtonStyle
{
    Normal,
    DropDown
}

internal enum BackgroundStyle
{
    Default,
    None
}

internal enum TipPlacement
{
    Default
}

internal enum ErrorKind
{
    None
}

/// <summary>
/// An item that holds other items, which the mouse reaches through it.
/// </summary>
internal interface ContainerItem
{
    IEnumerable<HoverTip> GetItems();
}

/// <summary>
/// Marks an item that the designer lays out as a whole.
/// </summary>
internal interface IDesignItem
{
}

/// <summary>
/// Something whose nested items are only reached inside its track.
/// </summary>
internal interface INestedItem
{
    Rectangle TrackBounds { get; }
}

/// <summary>
/// Something that shows a popup on a control of its own.
/// </summary>
internal interface IPopupOwner
{
    Control SelfControl();
}

/// <summary>
/// Something that a tooltip is shown for: its owner control paints the tooltip.
/// </summary>
internal interface IPopupHost
{
    Anchor Owner { get; }
}

/// <summary>
/// A form whose caption and border are handled by a FormChromeHandler.
/// </summary>
internal interface IBorderlessHost
{
    FormChromeHandler GetChromeHandler();
}

internal class PanelSettings
{
}

internal class ModelHolderBase
{
}

internal class DualModelHolder
{
}

internal sealed partial class ContextEventArgs
{
    internal sealed class PageInfo
    {
    }
}
