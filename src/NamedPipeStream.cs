/*
 * Exchanges length-prefixed strings over one PipeStream: each message is a decimal count of UTF-16
 * characters on its own line, followed by exactly that many characters. The reader and writer wrap
 * the same pipe, and AutoFlush pushes every write out at once.
 */
using ZalriLio.SqlPrompt.Logging;
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging;

public sealed class NamedPipeStream : INamedPipeStream
{
    private readonly ILog _logger;
    private readonly PipeStream _pipeStream;
    private readonly OperationToJsonSerializer _serializer;
    private readonly StreamReader _reader;
    private readonly StreamWriter _writer;

    public NamedPipeStream(ILog logger, PipeStream pipeStream)
    {
        _logger = logger;
        _pipeStream = pipeStream;
        _serializer = new OperationToJsonSerializer();
        _reader = new StreamReader(pipeStream);
        _writer = new StreamWriter(pipeStream) { AutoFlush = true };
    }

    /// <summary>
    /// Reads the count line, then pulls characters in chunks of up to 2048 until the count is used
    /// up; for example, 5000 is read as 2048, 2048, then 904. Returns null when the line is missing
    /// or is not an integer, or when the stream ends early.
    /// </summary>
    public string ReadString()
    {
        if (!int.TryParse(_reader.ReadLine(), out var operationJsonLength))
        {
            return null;
        }

        var sb = new StringBuilder();
        using (var stringWriter = new StringWriter(sb))
        {
            var operationJsonBuffer = new char[2048];
            while (operationJsonLength > 0)
            {
                var readTotal = _reader.Read(operationJsonBuffer, 0, Math.Min(operationJsonLength, operationJsonBuffer.Length));
                if (readTotal == 0)
                {
                    return null;
                }
                stringWriter.Write(operationJsonBuffer, 0, readTotal);
                operationJsonLength -= readTotal;
            }
        }
        var operationJson = sb.ToString();
        _logger.Verbose("Received operation json: " + operationJson);

        return operationJson;
    }

    public void Write(string message)
    {
        _logger.Verbose("Sending message: " + message);
        _writer.WriteLine(message.Length);
        _writer.Write(message);
        _pipeStream.WaitForPipeDrain();
    }

    /// <summary>
    /// Uses the same framing as Write(string), but the JSON comes from the TransportOperation
    /// wrapper, and it returns without waiting for the pipe to drain.
    /// </summary>
    public void Write(IOperation operation)
    {
        var messageJson = _serializer.Serialize(operation);
        _logger.Verbose("Sending operation json: " + messageJson);
        _writer.WriteLine(messageJson.Length);
        _writer.Write(messageJson);
    }

    public void Dispose()
    {
        _pipeStream.Dispose();
    }
}
