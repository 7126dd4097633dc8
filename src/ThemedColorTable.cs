using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Supplies every ToolStrip color from the current theme stores instead of the system palette. Each
/// property reads the store on every access, so a theme change shows on the next repaint without
/// rebuilding this table.
/// </summary>
sealed class ThemedColorTable : ProfessionalColorTable
{
    private AppState appState;

    /// <summary>
    /// The app state is kept, not its colors, so later theme edits are picked up.
    /// </summary>
    public ThemedColorTable(AppState appState)
    {
        this.appState = appState;
    }

    /// <summary>
    /// These three have no base property to override; custom renderers must call them directly.
    /// </summary>
    public Color GetBorderColor() => appState.GetFilterStore().cqc();

    public Color GetSelectedColor() => appState.GetIndexStore().aas();

    public Color GetSelectedBorderColor() => appState.GetViewStore().brv();

    /// <summary>
    /// Begin, middle and end all return the same color, so checked buttons paint flat with no
    /// gradient.
    /// </summary>
    public override Color ButtonCheckedGradientBegin => appState.GetViewStore().bru();

    public override Color ButtonCheckedGradientMiddle => appState.GetViewStore().bru();

    public override Color ButtonCheckedGradientEnd => appState.GetViewStore().bru();

    public override Color CheckBackground => appState.GetMapStore().axc();

    /// <summary>
    /// Selected and pressed check backgrounds share one color, so pressing a checked item shows no
    /// extra change.
    /// </summary>
    public override Color CheckSelectedBackground => appState.GetIndexStore().aas();

    public override Color CheckPressedBackground => appState.GetIndexStore().aas();

    public override Color ButtonPressedBorder => appState.GetGridStore().bjh();

    public override Color ButtonPressedGradientBegin => appState.GetSelectionStore().abf();

    public override Color ButtonPressedGradientMiddle => appState.GetSelectionStore().abf();

    public override Color ButtonPressedGradientEnd => appState.GetSelectionStore().abf();

    public override Color MenuItemPressedGradientBegin => appState.GetMapStore().awz();

    public override Color MenuItemPressedGradientMiddle => appState.GetMapStore().awz();

    public override Color MenuItemPressedGradientEnd => appState.GetMapStore().awz();

    /// <summary>
    /// Matches GetSelectedBorderColor so custom-drawn and standard selected borders agree.
    /// </summary>
    public override Color ButtonSelectedBorder => appState.GetViewStore().brv();

    public override Color ButtonSelectedGradientBegin => appState.GetGridStore().bjg();

    public override Color ButtonSelectedGradientMiddle => appState.GetGridStore().bjg();

    public override Color ButtonSelectedGradientEnd => appState.GetGridStore().bjg();

    public override Color MenuItemSelected => appState.GetIndexStore().aat();

    public override Color MenuItemSelectedGradientBegin => appState.GetGridStore().bjg();

    public override Color MenuItemSelectedGradientEnd => appState.GetGridStore().bjg();

    /// <summary>
    /// Both grip shades are the same color, so the grip dots show no light/dark relief.
    /// </summary>
    public override Color GripDark => appState.GetTableStore().bjz();

    public override Color GripLight => appState.GetTableStore().bjz();

    public override Color ImageMarginGradientBegin => appState.GetMapStore().axd();

    public override Color ImageMarginGradientMiddle => appState.GetMapStore().axd();

    public override Color ImageMarginGradientEnd => appState.GetMapStore().axd();

    /// <summary>
    /// The menu strip and both tool strip panel areas share one color, so docked strips blend into
    /// the panel behind them.
    /// </summary>
    public override Color MenuStripGradientBegin => appState.GetListStore().czl();

    public override Color MenuStripGradientEnd => appState.GetListStore().czl();

    public override Color MenuItemBorder => appState.GetGridStore().bjh();

    public override Color MenuBorder => appState.GetMapStore().axa();

    /// <summary>
    /// Separators read two distinct values, unlike most pairs here.
    /// </summary>
    public override Color SeparatorDark => appState.GetTableStore().bkc();

    public override Color SeparatorLight => appState.GetTableStore().bkd();

    public override Color StatusStripGradientBegin => appState.GetCacheStore().cou();

    public override Color StatusStripGradientEnd => appState.GetCacheStore().cou();

    public override Color ToolStripBorder => appState.GetTableStore().bjy();

    public override Color ToolStripDropDownBackground => appState.GetMapStore().awy();

    public override Color ToolStripGradientBegin => appState.GetTableStore().bjx();

    public override Color ToolStripGradientMiddle => appState.GetTableStore().bjx();

    public override Color ToolStripGradientEnd => appState.GetTableStore().bjx();

    public override Color ToolStripContentPanelGradientBegin => appState.GetListStore().czl();

    public override Color ToolStripContentPanelGradientEnd => appState.GetListStore().czl();

    public override Color ToolStripPanelGradientBegin => appState.GetListStore().czl();

    public override Color ToolStripPanelGradientEnd => appState.GetListStore().czl();

    public override Color OverflowButtonGradientBegin => appState.GetTableStore().bka();

    public override Color OverflowButtonGradientMiddle => appState.GetTableStore().bka();

    public override Color OverflowButtonGradientEnd => appState.GetTableStore().bka();
}
