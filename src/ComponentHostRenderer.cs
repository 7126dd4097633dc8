using System;
using System.Windows.Forms;

/// <summary>
/// Exposes the anchor and data source only when the component is a BindableComponent; any other
/// component gives null for both.
/// </summary>
sealed class ComponentHostRenderer : ComponentExtender
{
    public override Anchor ComponentAnchor
    {
        get
        {
            if (Component is BindableComponent)
            {
                return ((BindableComponent)(Component)).Owner;
            }
            return null;
        }
    }

    public override DataSource ComponentSource
    {
        get
        {
            if (Component is BindableComponent)
            {
                return ((BindableComponent)(Component)).Items;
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
