/*
 * An immutable payload pairing the client Guid with two path strings, one for tab history and one
 * for SQL history, stored as given without checks.
 */
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class InitializeMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }
    public string TabHistoryPath { get; }
    public string SqlHistoryPath { get; }

    public InitializeMessage(Guid clientIdentifier, string tabHistoryPath, string sqlHistoryPath)
    {
        ClientIdentifier = clientIdentifier;
        TabHistoryPath = tabHistoryPath;
        SqlHistoryPath = sqlHistoryPath;
    }
}
