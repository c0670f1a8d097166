/*
 * Turns an operation into JSON by wrapping it in TransportOperation, writing enum values by name
 * and property names in camelCase. An operation that is neither a command nor a query throws
 * NotSupportedException.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace ZalriLio.SqlPrompt.SqlHistory.Messaging;

sealed class OperationToJsonSerializer
{
    public string Serialize(IOperation operation)
    {
        return JsonConvert.SerializeObject(
            new TransportOperation(operation),
            new JsonSerializerSettings
            {
                Converters = { new StringEnumConverter() },
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
            });
    }
}
