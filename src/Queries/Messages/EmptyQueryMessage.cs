/*
 * A query payload holding only the sending client's Guid, fixed at construction.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries.Messages;

public sealed class EmptyQueryMessage : IQueryMessage
{
    public Guid ClientIdentifier { get; }

    public EmptyQueryMessage(Guid clientIdentifier)
    {
        ClientIdentifier = clientIdentifier;
    }
}
