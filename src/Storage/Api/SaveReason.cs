namespace ZalriLio.SqlPrompt.SqlHistory.Storage.Api;

/// <summary>
/// Why a revision is stored; sent by name.
/// </summary>
public enum SaveReason
{
    Executed,
    Closed,
    AutoSaved
}
