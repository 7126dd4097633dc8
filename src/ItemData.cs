using System.Threading;

/// <summary>
///     Value object that gets a unique id when it is created.
/// </summary>
internal sealed class ItemData
{
    #region Fields (6) 

    private static int nextId;

    /// <summary>
    ///     Unique key that identifies the value object.
    /// </summary>
    public readonly int Id;

    /// <summary>
    ///     The source object of this value object.
    /// </summary>
    public readonly Anchor Source;

    /// <summary>
    ///     The value carried by this object.
    /// </summary>
    public readonly object Payload;

    public object Note;

    public ErrorKind Error;

    #endregion Fields 

    #region Constructors (2) 

    public ItemData(Anchor owner, object value)
    {
        // Interlocked.Increment keeps ids unique across threads. The first id is 1, and after
        // int.MaxValue the counter wraps to int.MinValue.
        Id = Interlocked.Increment(ref nextId);
        Source = owner;
        Payload = value;
    }

    public ItemData(ItemData original)
    {
        // A copy gets a new id and the same Source and Payload references. Note and Error are not
        // carried over.
        Id = Interlocked.Increment(ref nextId);
        Source = original.Source;
        Payload = original.Payload;
    }

    #endregion Constructors 
}
