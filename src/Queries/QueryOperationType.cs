/*
 * Lists the query kinds; they are serialized by member name, so renaming one changes the JSON.
 */
namespace ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries;

public enum QueryOperationType
{
    GetAllQueries,
    GetOpenQueries,
    GetQueryContents,
}
