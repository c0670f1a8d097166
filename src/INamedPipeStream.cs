/*
 * A disposable pipe channel that reads one string and writes JSON or an operation.
 */
namespace ZalriLio.SqlPrompt.SqlHistory.Messaging;

public interface INamedPipeStream : System.IDisposable
{
    string ReadString();

    void Write(string json);
    void Write(IOperation operation);
}
