/*
 * Every command payload shares this contract: the sending client's Guid.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public interface ICommandMessage
{
    Guid ClientIdentifier { get; }
}
