#region PrimaryComponentAccessor
/// <summary>
/// Exposes the anchor and data source of a layout component.
/// </summary>
internal sealed class PrimaryComponentAccessor : ComponentExtender
{
    /// <summary>
    /// Gets the anchor of the extended component, or null when it is not a layout component.
    /// </summary>
    public override Anchor ComponentAnchor
    {
        get
        {
            // Returns null for any component that is not a LayoutComponent, so callers must handle
            // a missing anchor.
            if (Component is LayoutComponent)
                return (Component as LayoutComponent).AnchorInfo;
            return null;
        }
    }

    /// <summary>
    /// Gets the data source of the extended component, or null when it is not a layout component.
    /// </summary>
    public override DataSource ComponentSource
    {
        get
        {
            // For layout components the data source comes from Visitor, not from a property named
            // Source.
            if (Component is LayoutComponent)
                return (Component as LayoutComponent).Visitor;
            return null;
        }
    }
}
#endregion

#region SecondaryComponentAccessor
/// <summary>
/// Exposes the anchor and data source of a label component.
/// </summary>
internal sealed class SecondaryComponentAccessor : ComponentExtender
{
    /// <summary>
    /// Gets the anchor of the extended component, or null when it is not a label component.
    /// </summary>
    public override Anchor ComponentAnchor
    {
        get
        {
            // Returns null for any component that is not a LabelComponent.
            if (Component is LabelComponent)
                return (Component as LabelComponent).AnchorInfo;
            return null;
        }
    }

    /// <summary>
    /// Gets the data source of the extended component, or null when it is not a label component.
    /// </summary>
    public override DataSource ComponentSource
    {
        get
        {
            // Label components supply their data source through Source, unlike layout components.
            if (Component is LabelComponent)
                return (Component as LabelComponent).Source;
            return null;
        }
    }
}
#endregion
