using ZalriLio.SqlPrompt.SqlHistory.Messaging.Commands;
using ZalriLio.SqlPrompt.SqlHistory.Messaging.Queries;
using System;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging;

/// <summary>
/// A data implementation of IOperation that can be serialized and deserialized by consuming applications.
/// Once they can determine the type, they can determine the type of the operation field 
/// and deserialize appropriately
/// </summary>
public sealed class TransportOperation : IOperation
{
    /// <summary>
    /// These values go into the operationType field and tell readers how to deserialize the
    /// operation field.
    /// </summary>
    public const string CommandOperationType = "command";
    public const string QueryOperationType = "query";

    /// <summary>
    /// Derived with nameof, so renaming the properties also changes the JSON field names readers
    /// look up.
    /// </summary>
    public static string OperationTypeFieldName => nameof(operationType);
    public static string OperationFieldName => nameof(operation);

    public IOperation operation { get; }
    public string operationType { get; }

    internal TransportOperation(IOperation operation)
    {
        this.operation = operation;

        // Only command and query operations can be sent; anything else throws
        // NotSupportedException.
        this.operationType = operation switch
        {
            CommandOperation _ => CommandOperationType,
            QueryOperation _ => QueryOperationType,
            _ => throw new NotSupportedException($"Unknown operation type: {operation.GetType()}"),
        };
    }
}
