/*
 * Pairs a query kind with its payload as one immutable operation, which TransportOperation tags
 * "query" when serializing.
 */
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries.Messages;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries;

public sealed class QueryOperation : IOperation
{
    public QueryOperationType Type { get; }
    public IQueryMessage Message { get; }

    public QueryOperation(QueryOperationType type, IQueryMessage message)
    {
        Type = type;
        Message = message;
    }
}
