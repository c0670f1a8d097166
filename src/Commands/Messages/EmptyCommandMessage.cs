/*
 * A command payload that carries nothing beyond the sending client's Guid, set once when
 * constructed.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class EmptyCommandMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }

    public EmptyCommandMessage(Guid clientIdentifier)
    {
        ClientIdentifier = clientIdentifier;
    }
}
