namespace ZalriLio.SqlPrompt.SqlHistory.Messaging;

/// <summary>
/// Marks what can be sent over a pipe stream: a command or a query.
/// </summary>
public interface IOperation
{
}
