namespace ZalriLio.SqlPrompt.SqlHistory.Storage.Api;

/// <summary>
/// The server and database a query was connected to.
/// </summary>
public sealed class SqlHistoryConnection
{
    public string Server { get; }
    public string Database { get; }

    public SqlHistoryConnection(string server, string database)
    {
        Server = server;
        Database = database;
    }
}
