using System;
using System.ComponentModel;

[AttributeUsage(AttributeTargets.All)]
internal sealed class LocalizedCategoryAttribute : CategoryAttribute
{
    /// <summary>
    /// Maps the category key through LocalStrings. A null result makes CategoryAttribute show the
    /// key itself.
    /// </summary>
    protected override string GetLocalizedString(string value)
    {
        string value2 = value;

        string obj = LocalStrings.GetString(value2);

        return obj;
    }
}
