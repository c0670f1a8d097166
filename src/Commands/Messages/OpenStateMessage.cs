/*
 * An immutable payload for one query's open flag: the client Guid, the query Guid and the bool to
 * store, each fixed at construction.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class OpenStateMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }
    public Guid QueryIdentity { get; }
    public bool Open { get; }

    public OpenStateMessage(Guid clientIdentifier, Guid queryIdentity, bool open)
    {
        ClientIdentifier = clientIdentifier;
        QueryIdentity = queryIdentity;
        Open = open;
    }
}
