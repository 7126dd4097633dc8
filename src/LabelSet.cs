/// <summary>
/// Holds name, caption and hint strings fixed at construction, with no null checks.
/// </summary>
internal sealed class LabelSet
{
    public readonly string Name;
    public readonly string Caption;
    public readonly string Hint;

    public LabelSet(string name, string caption, string hint)
    {
        Name = name;
        Caption = caption;
        Hint = hint;
    }
}
