/*
 * An immutable payload for renaming a query entry: the client and query Guids, a name, a path and
 * the SqlHistoryConnection, all stored as passed with no null or format checks.
 */
using ZalriLio.SqlPrompt.SqlHistory.Storage.Api;
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class RenameMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }
    public Guid QueryIdentity { get; }
    public string Name { get; }
    public string Path { get; }
    public SqlHistoryConnection Connection { get; }

    public RenameMessage(Guid clientIdentifier, Guid queryIdentity, string name, string path, SqlHistoryConnection connection)
    {
        ClientIdentifier = clientIdentifier;
        QueryIdentity = queryIdentity;
        Name = name;
        Path = path;
        Connection = connection;
    }
}
