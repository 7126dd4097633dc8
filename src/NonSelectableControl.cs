/*
 * A plain control that can't be selected and whose background resets to the system ControlLight
 * colour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

[ToolboxItem(false)]
internal sealed class NonSelectableControl : Control
{
    public NonSelectableControl()
    {
        SetStyle(ControlStyles.Selectable, false);

        ResetBackColor();
    }

    public override void ResetBackColor()
    {
        BackColor = SystemColors.ControlLight;
    }
}
