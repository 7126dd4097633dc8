/// <summary>
///     Wrapper object.
/// </summary>
[System.ComponentModel.TypeConverterAttribute(typeof(ExpandableValueConverter))]
internal sealed class ControlOptions
{
    /// <summary>
    /// Both settings start as new instances, so the getters return objects until a setter assigns
    /// null. The setters accept null without a check.
    /// </summary>
    private DesignSettings layout = new DesignSettings();
    private StyleSettings style = new StyleSettings();

    #region Constructors (1) 

    /// <summary>
    ///     Constructor.
    /// </summary>
    public ControlOptions()
    {
    }

    #endregion Constructors 

    #region Properties (4) 

    /// <summary>
    ///     Gets the layout settings.
    /// </summary>
    public DesignSettings GetLayout()
    {
        return layout;
    }

    /// <summary>
    ///     Sets the layout settings.
    /// </summary>
    public void SetLayout(DesignSettings value)
    {
        layout = value;
    }

    /// <summary>
    ///     Gets the style settings.
    /// </summary>
    public StyleSettings GetStyle()
    {
        return style;
    }

    /// <summary>
    ///     Sets the style settings.
    /// </summary>
    public void SetStyle(StyleSettings value)
    {
        style = value;
    }

    #endregion Properties 
}
