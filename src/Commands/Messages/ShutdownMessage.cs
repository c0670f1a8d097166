/*
 * A command payload holding only the sending client's Guid, fixed in the constructor.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class ShutdownMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }

    public ShutdownMessage(Guid clientIdentifier)
    {
        ClientIdentifier = clientIdentifier;
    }
}
