/// <summary>
/// Texts of the dock area picker.
/// </summary>
internal static class StringResources
{
    internal static string FloatButtonText()
    {
        return "Float";
    }
}
