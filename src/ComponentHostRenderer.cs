using System;
using System.Windows.Forms;

/// <summary>
/// Exposes the anchor and data source only when the component is a BindableComponent; any other
/// component gives null for both.
/// </summary>
sealed class ComponentHostRenderer : ComponentExtender
{
    public override Anchor bcc
    {
        get
        {
            if (Component is BindableComponent)
            {
                return ((BindableComponent)(Component)).dlo;
            }
            return null;
        }
    }

    public override DataSource cqy
    {
        get
        {
            if (Component is BindableComponent)
            {
                return ((BindableComponent)(Component)).dqf;
            }
            return null;
        }
    }

    /// <summary>
    /// Adds nothing beyond the base handling.
    /// </summary>
    protected override void OnComponentChanged(object sender, EventArgs e)
    {
        base.OnComponentChanged(sender, e);
    }
}
