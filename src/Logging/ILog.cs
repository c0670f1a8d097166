namespace ZalriLio.SqlPrompt.Logging;

/// <summary>
/// Receives the messages a component logs; the library's caller supplies it.
/// </summary>
public interface ILog
{
    void Verbose(string message);
}
