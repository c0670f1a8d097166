/*
 * An immutable command payload holding the sending client's Guid and the Guid of the query entry
 * it targets.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class DeleteMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }
    public Guid QueryIdentity { get; }

    public DeleteMessage(Guid clientIdentifier, Guid queryIdentity)
    {
        ClientIdentifier = clientIdentifier;
        QueryIdentity = queryIdentity;
    }
}
