/*
 * Exercises NamedPipeStream over real connected pipes. Connect pairs a server end wrapped as the
 * reader with a raw client end. Send writes an operation on a task while the test thread reads it
 * back and parses the JSON. The tests cover the JSON fields of commands and queries and long
 * non-ASCII contents. They also cover null from ReadString when no whole frame can be read, the
 * platform-dependent ending of WriteString, and refusal of operations that are neither commands
 * nor queries.
 */
using ZalriLio.SqlPrompt.Logging;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries.Messages;
using ZalriLio.SqlPrompt.SqlHistory.Storage.Api;
using Newtonsoft.Json.Linq;
using System;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Tests;

/// <summary>
/// Both ends of a real pipe wrapped in NamedPipeStream, read as a receiver would.
/// </summary>
public sealed class NamedPipeStreamTests
{
    /// <summary>
    /// Shared with the factory tests; it discards every log message.
    /// </summary>
    internal static readonly ILog Log = new SilentLog();

    [Fact]
    public void SendsACommandWithItsWholeMessage()
    {
        // 200 repeats of a 17-character line with an accented letter, quotes and a newline give
        // 3400 characters, more than the 2048 checked below, and all of them must come back
        // unchanged.
        var contents = string.Concat(Enumerable.Repeat("SELECT 'é', \"x\";\n", 200));
        var json = Send(new CommandOperation(CommandOperationType.StoreFullRevision, new RevisionMessage(
            Guid.NewGuid(), Guid.NewGuid(), "Query 1", "q1.sql", contents, new SqlHistoryConnection("srv", "db"), SaveReason.AutoSaved)));

        Assert.Equal("command", (string)json[TransportOperation.OperationTypeFieldName]);
        var operation = json[TransportOperation.OperationFieldName];
        Assert.Equal("StoreFullRevision", (string)operation["type"]);
        var message = operation["message"];
        Assert.Equal("Query 1", (string)message["name"]);
        Assert.Equal("AutoSaved", (string)message["saveReason"]);
        Assert.Equal("srv", (string)message["connection"]["server"]);
        Assert.Equal("db", (string)message["connection"]["database"]);
        Assert.True(contents.Length > 2048);
        Assert.Equal(contents, (string)message["contents"]);
    }

    [Fact]
    public void SendsAQuery()
    {
        var json = Send(new QueryOperation(QueryOperationType.GetAllQueries, new GetAllQueriesMessage(Guid.NewGuid(), "orders")));

        Assert.Equal("query", (string)json[TransportOperation.OperationTypeFieldName]);
        Assert.Equal("GetAllQueries", (string)json[TransportOperation.OperationFieldName]["type"]);
        Assert.Equal("orders", (string)json[TransportOperation.OperationFieldName]["message"]["filter"]);
    }

    [Fact]
    public void ReadStringReturnsNullWhenNoWholeFrameFollows()
    {
        // The leading line "twelve" is not a number, so ReadString gives null even though text
        // follows it.
        var (notANumber, pipe) = Connect();
        WriteRaw(pipe, "twelve\n{}");
        Assert.Null(notANumber.ReadString());

        var (cutShort, closingPipe) = Connect();
        // A leading 10 is followed by only four bytes before the writer closes, so the read
        // reaches end of stream and gives null.
        WriteRaw(closingPipe, "10\n{\"a\"");
        closingPipe.Dispose();
        Assert.Null(cutShort.ReadString());

        // A frame written before the sender is disposed still reaches the reader; the next read
        // finds the end of the stream and gives null.
        var (afterDispose, disposedPipe) = Connect();
        var sender = new NamedPipeStream(Log, disposedPipe);
        sender.Write(new QueryOperation(QueryOperationType.GetOpenQueries, new EmptyQueryMessage(Guid.NewGuid())));
        sender.Dispose();
        Assert.Equal("GetOpenQueries", (string)JObject.Parse(afterDispose.ReadString())[TransportOperation.OperationFieldName]["type"]);
        Assert.Null(afterDispose.ReadString());
    }

    [Fact]
    public async Task WriteStringSendsTheTextThenWaitsForTheReader()
    {
        var (receiver, pipe) = Connect();
        var sender = new NamedPipeStream(Log, pipe);
        // The write runs on a task because the reader only starts reading on the next line.
        var sending = Task.Run(() => sender.Write("hello, receiver"));

        Assert.Equal("hello, receiver", receiver.ReadString());
        // WaitForPipeDrain exists only on Windows; elsewhere .NET throws after the frame has gone out.
        var error = await Record.ExceptionAsync(() => sending);
        Assert.Equal(OperatingSystem.IsWindows() ? null : typeof(PlatformNotSupportedException), error?.GetType());
    }

    [Fact]
    public void WriteRefusesAnOperationThatIsNeitherCommandNorQuery()
    {
        var (receiver, pipe) = Connect();
        var sender = new NamedPipeStream(Log, pipe);

        // Any other IOperation throws NotSupportedException naming its full type name. The stream
        // stays usable, as a later CloseAll still arrives.
        var error = Assert.Throws<NotSupportedException>(() => sender.Write(new UnknownOperation()));
        Assert.Contains(typeof(UnknownOperation).FullName, error.Message);
        sender.Write(new CommandOperation(CommandOperationType.CloseAll, new EmptyCommandMessage(Guid.NewGuid())));
        Assert.Equal("CloseAll", (string)JObject.Parse(receiver.ReadString())[TransportOperation.OperationFieldName]["type"]);
    }

    private static JObject Send(IOperation operation)
    {
        var (receiver, pipe) = Connect();
        using var sender = new NamedPipeStream(Log, pipe);
        // Writing on a task while this thread reads keeps a write that waits for its reader from
        // blocking the test.
        var sending = Task.Run(() => sender.Write(operation));
        var json = JObject.Parse(receiver.ReadString());
        // Waiting brings any exception from the write into the test before the sender is disposed.
        sending.Wait();
        return json;
    }

    /// <summary>
    /// Starting WaitForConnectionAsync before the client connects lets one thread set up both ends.
    /// The reader wraps the server end, while the sender stays a raw client pipe that tests either
    /// wrap or write bytes to directly.
    /// </summary>
    private static (NamedPipeStream Receiver, PipeStream SenderPipe) Connect()
    {
        var name = Guid.NewGuid().ToString("N");
        var server = new NamedPipeServerStream(name, PipeDirection.InOut);
        var connecting = server.WaitForConnectionAsync();
        var client = new NamedPipeClientStream(".", name, PipeDirection.InOut);
        client.Connect();
        connecting.Wait();
        return (new NamedPipeStream(Log, server), client);
    }

    private static void WriteRaw(PipeStream pipe, string text)
    {
        // The UTF-8 bytes go straight to the pipe without NamedPipeStream, which lets tests build
        // malformed input.
        var bytes = Encoding.UTF8.GetBytes(text);
        pipe.Write(bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Implements only the marker interface, so it is neither a command nor a query.
    /// </summary>
    private sealed class UnknownOperation : IOperation
    {
    }

    private sealed class SilentLog : ILog
    {
        public void Verbose(string message)
        {
        }
    }
}
