/*
 * An immutable query payload naming, by Guid, the client and the one query whose contents are
 * requested.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries.Messages;

public sealed class GetQueryContentsMessage : IQueryMessage
{
    public Guid ClientIdentifier { get; }
    public Guid QueryIdentity { get; }

    public GetQueryContentsMessage(Guid clientIdentifier, Guid queryIdentity)
    {
        ClientIdentifier = clientIdentifier;
        QueryIdentity = queryIdentity;
    }
}
