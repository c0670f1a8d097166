/*
 * Checks that NamedPipeStreamFactory.Create reaches a server pipe listening under the given name.
 * The server starts waiting before Create connects. A Shutdown command written through the
 * factory's stream then arrives at the server end as JSON whose operation type is Shutdown.
 */
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands.Messages;
using Newtonsoft.Json.Linq;
using System;
using System.IO.Pipes;
using Xunit;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Tests;

/// <summary>
/// The factory opens a stream to a receiver by its pipe name.
/// </summary>
public sealed class NamedPipeStreamFactoryTests
{
    [Fact]
    public void CreateConnectsToTheReceiverByItsIdentifier()
    {
        // A fresh name on each run keeps the test from meeting any other pipe.
        var name = Guid.NewGuid().ToString("N");
        using var server = new NamedPipeServerStream(name, PipeDirection.InOut);
        var connecting = server.WaitForConnectionAsync();

        using var sender = new NamedPipeStreamFactory(NamedPipeStreamTests.Log).Create(name);
        connecting.Wait();
        sender.Write(new CommandOperation(CommandOperationType.Shutdown, new ShutdownMessage(Guid.NewGuid())));

        var json = JObject.Parse(new NamedPipeStream(NamedPipeStreamTests.Log, server).ReadString());
        Assert.Equal("Shutdown", (string)json[TransportOperation.OperationFieldName]["type"]);
    }
}
