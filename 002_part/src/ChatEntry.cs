/// <summary>
/// Holds one chat entry's text, its event kind, and a mine flag defaulting to true.
/// </summary>
public class ChatEntry
{
    /// <summary>
    /// Left unset, this defaults to None, the zero member.
    /// </summary>
    public EntryTypes entryType;
    public string text = string.Empty;
    public bool mine = true;

    public enum EntryTypes
    {
        None = 0,
        MyKill,
        MyDeath,
        AllyKill,
        EnemyKill
    }
}
