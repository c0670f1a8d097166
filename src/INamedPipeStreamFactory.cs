/*
 * Builds an INamedPipeStream for a given string identifier.
 */
namespace ZalriLio.SqlPrompt.SqlHistory.Messaging;

public interface INamedPipeStreamFactory
{
    INamedPipeStream Create(string identifier);
}
