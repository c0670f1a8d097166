using ZalriLio.SqlPrompt.Logging;
using System.IO.Pipes;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging;

/// <summary>
/// Connects to the pipe named by the identifier on this machine and wraps it in a NamedPipeStream.
/// </summary>
public sealed class NamedPipeStreamFactory : INamedPipeStreamFactory
{
    private readonly ILog _logger;

    public NamedPipeStreamFactory(ILog logger)
    {
        _logger = logger;
    }

    public INamedPipeStream Create(string identifier)
    {
        var pipe = new NamedPipeClientStream(".", identifier, PipeDirection.InOut);
        pipe.Connect();
        return new NamedPipeStream(_logger, pipe);
    }
}
