/*
 * An immutable query payload of the client Guid and a filter string, stored as passed, including
 * null.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries.Messages;

public sealed class GetAllQueriesMessage : IQueryMessage
{
    public Guid ClientIdentifier { get; }
    public string Filter { get; }

    public GetAllQueriesMessage(Guid clientIdentifier, string filter)
    {
        ClientIdentifier = clientIdentifier;
        Filter = filter;
    }
}
