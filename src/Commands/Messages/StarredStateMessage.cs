/*
 * An immutable payload for one query's starred flag: the client Guid, the query Guid and the bool
 * value to store.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class StarredStateMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }
    public Guid QueryIdentity { get; }
    public bool Starred { get; }

    public StarredStateMessage(Guid clientIdentifier, Guid queryIdentity, bool starred)
    {
        ClientIdentifier = clientIdentifier;
        QueryIdentity = queryIdentity;
        Starred = starred;
    }
}
