using System.Globalization;

/// <summary>
/// Placeholder for the product's hidden string table, which is not in the repository. No text is
/// decoded or put in its place: every id comes back as its own decimal text.
/// </summary>
internal static class Resources2
{
    internal static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
