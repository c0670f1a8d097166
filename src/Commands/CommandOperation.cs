/*
 * Pairs a command kind with its payload as one immutable operation, which NamedPipeStream
 * serializes and sends through the pipe.
 */
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands;

public sealed class CommandOperation : IOperation
{
    public CommandOperationType Type { get; }
    public ICommandMessage Message { get; }

    public CommandOperation(CommandOperationType type, ICommandMessage message)
    {
        Type = type;
        Message = message;
    }
}
