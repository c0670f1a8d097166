/*
 * An immutable command payload of a client Guid and one query Guid; it holds no date or age value
 * of its own.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class DeleteOlderThanMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }
    public Guid QueryIdentity { get; }

    public DeleteOlderThanMessage(Guid clientIdentifier, Guid queryIdentity)
    {
        ClientIdentifier = clientIdentifier;
        QueryIdentity = queryIdentity;
    }
}
