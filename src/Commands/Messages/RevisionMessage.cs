/*
 * An immutable payload describing one saved revision of a query: the client and query Guids, its
 * name, path and full text contents, the SqlHistoryConnection and a SaveReason. The constructor
 * stores every argument as passed, with no null or consistency checks.
 */
using ZalriLio.SqlPrompt.SqlHistory.Storage.Api;
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;

public sealed class RevisionMessage : ICommandMessage
{
    public Guid ClientIdentifier { get; }
    public Guid QueryIdentity { get; }
    public string Name { get; }
    public string Path { get; }
    public string Contents { get; }
    public SqlHistoryConnection Connection { get; }
    public SaveReason SaveReason { get; }

    public RevisionMessage(Guid clientIdentifier, Guid queryIdentity, string name, string path, string contents, SqlHistoryConnection connection, SaveReason saveReason)
    {
        ClientIdentifier = clientIdentifier;
        QueryIdentity = queryIdentity;
        Name = name;
        Path = path;
        Contents = contents;
        Connection = connection;
        SaveReason = saveReason;
    }
}
