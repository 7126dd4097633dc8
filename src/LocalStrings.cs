/*
 * Looks up localised strings by key through one ResourceManager created on first use for this
 * assembly, with a base name taken from Resources2.
 */
using System;
using System.Resources;
using static Resources2;

internal static class LocalStrings
{
    private static System.Resources.ResourceManager resourceManager;

    private static System.Resources.ResourceManager GetResourceManager()
    {
        if (resourceManager == null)
        {
            resourceManager = new System.Resources.ResourceManager(Resources2.GetString(-855435219), typeof(LocalStrings).Assembly);
        }
        return resourceManager;
    }

    /// <summary>
    /// Returns null when no resource has the key.
    /// </summary>
    public static System.String GetString(System.String key)
    {
        return GetResourceManager().GetString(key);
    }
}
