/*
 * Lists the command kinds; the serializer writes each member by name, so renaming one changes the
 * JSON.
 */
namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands;

public enum CommandOperationType
{
    Initialize,
    Shutdown,
    StoreFullRevision,
    StoreContentsRevision,
    Rename,
    Delete,
    DeleteOlderThan,
    StoreStarredState,
    StoreOpenState,
    CloseAll
}
