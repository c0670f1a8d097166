/*
 * Every query payload shares this contract: the sending client's Guid.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries.Messages;

public interface IQueryMessage
{
    Guid ClientIdentifier { get; }
}
