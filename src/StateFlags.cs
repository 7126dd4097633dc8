/// <summary>
/// Tri-state switches read by the controls. Neither is set in this library, so both stay null,
/// which every reader takes as false.
/// </summary>
internal static class StateFlags
{
    private static bool? stretchImages;
    private static bool? snapshotDispose;

    /// <summary>
    /// Whether StateImageButton stretches its state image over its client area.
    /// </summary>
    internal static bool? GetStretchImages()
    {
        return stretchImages;
    }

    /// <summary>
    /// Whether ItemCollection.DisposeAll walks a snapshot of its panes instead of the list itself.
    /// </summary>
    internal static bool? GetSnapshotDispose()
    {
        return snapshotDispose;
    }
}
