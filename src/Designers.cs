using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

/// <summary>
/// Designer of StyledComponent.
/// </summary>
internal sealed class StyleBinder : ComponentDesigner
{
}

/// <summary>
/// The glyph that AdornerDesigner puts on the adorner of a group. It takes no hits and draws nothing.
/// </summary>
internal sealed class AdornerGlyph : Glyph
{
    private readonly BehaviorService behaviorService;
    private readonly AdornerDesigner designer;
    private readonly HostComponent group;

    public AdornerGlyph(BehaviorService behaviorService, AdornerDesigner designer, HostComponent group)
        : base(null)
    {
        this.behaviorService = behaviorService;
        this.designer = designer;
        this.group = group;
    }

    public override Cursor GetHitTest(Point p)
    {
        return null;
    }

    public override void Paint(PaintEventArgs pe)
    {
    }
}
