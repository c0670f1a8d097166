/*
 * Runs a small client against a local receiver over one named pipe. A background task accepts the
 * connection and prints every JSON text it reads. Meanwhile the main flow connects through
 * NamedPipeStreamFactory and writes a sequence of commands and one query, all for one client
 * identifier and one query identity. The server pipe is created before Create is called, so that
 * Connect has a server of that name to reach. Disposing the client stream ends the receiver's
 * loop, and the final wait holds the process until the receiver is done.
 */
using ZalriLio.SqlPrompt.Logging;
using ZalriLio.SqlPrompt.SqlHistory.Messaging;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries.Messages;
using ZalriLio.SqlPrompt.SqlHistory.Storage.Api;
using System;
using System.IO.Pipes;
using System.Threading.Tasks;

// The first argument, when given, names the pipe; the receiver and the factory use the same name.
var pipeName = args.Length > 0 ? args[0] : "sql-history-example";

// A stand-in for the query-history receiver: it prints each frame it reads until the client closes the pipe.
using var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut);
// Task.Run moves the blocking WaitForConnection off the main flow, so Create below can connect on
// this thread.
var receiving = Task.Run(() =>
{
    server.WaitForConnection();
    var receiver = new NamedPipeStream(new SilentLog(), server);
    string json;
    // ReadString gives null once the client end has closed, which ends the loop.
    while ((json = receiver.ReadString()) != null)
    {
        Console.WriteLine("receiver read: " + json);
    }
    Console.WriteLine("receiver read the end of the stream");
});

// Every message carries this client identifier, and the revision, rename and starred messages
// share one query identity so they all refer to the same query.
var clientIdentifier = Guid.NewGuid();
var queryIdentity = Guid.NewGuid();
var connection = new SqlHistoryConnection("localhost", "Sales");
// Leaving the using block disposes the client stream after Shutdown, closing the pipe the receiver
// is reading.
using (var stream = new NamedPipeStreamFactory(new ConsoleLog()).Create(pipeName))
{
    stream.Write(new CommandOperation(CommandOperationType.Initialize, new InitializeMessage(clientIdentifier, "TabHistory", "SqlHistory")));
    stream.Write(new CommandOperation(CommandOperationType.StoreFullRevision, new RevisionMessage(
        clientIdentifier, queryIdentity, "Orders", "orders.sql", "SELECT * FROM Orders;", connection, SaveReason.Executed)));
    stream.Write(new CommandOperation(CommandOperationType.Rename, new RenameMessage(clientIdentifier, queryIdentity, "Open orders", "orders.sql", connection)));
    stream.Write(new CommandOperation(CommandOperationType.StoreStarredState, new StarredStateMessage(clientIdentifier, queryIdentity, true)));
    stream.Write(new QueryOperation(QueryOperationType.GetAllQueries, new GetAllQueriesMessage(clientIdentifier, "orders")));
    stream.Write(new CommandOperation(CommandOperationType.Shutdown, new ShutdownMessage(clientIdentifier)));
}
// Waiting lets the receiver print the last frames and the end-of-stream line before the process
// exits.
receiving.Wait();

/// <summary>
/// The client's log: writes each message to the console.
/// </summary>
sealed class ConsoleLog : ILog
{
    public void Verbose(string message) => Console.WriteLine("client: " + message);
}

/// <summary>
/// The stand-in receiver prints what it reads itself, so its stream logs nothing.
/// </summary>
sealed class SilentLog : ILog
{
    public void Verbose(string message)
    {
    }
}
