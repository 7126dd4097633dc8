/*
 * A category attribute whose shown text comes from LocalStrings.GetString, keyed by the category
 * value.
 */
using System;
using System.ComponentModel;

[AttributeUsage(AttributeTargets.All)]
internal sealed class LocalizedCategoryAttribute : CategoryAttribute
{
    protected override string GetLocalizedString(string value)
    {
        return LocalStrings.GetString(value);
    }
}
