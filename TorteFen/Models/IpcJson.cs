namespace TorteFen.Models
{
    /// <summary>
    /// Source-gen JSON context for the IPC wire format.
    /// Native AOT trimming-safe.
    /// </summary>
    [System.Text.Json.Serialization.JsonSourceGenerationOptions(
        DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,
        PropertyNameCaseInsensitive = true)]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::TorteFen.Models.IpcMessage))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::TorteFen.Models.AgentRequest))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::TorteFen.Models.AgentReply))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::TorteFen.Models.WidgetRequest))]
    [System.Text.Json.Serialization.JsonSerializable(typeof(global::TorteFen.Models.WidgetSnapshot))]
    public partial class IpcJson : System.Text.Json.Serialization.JsonSerializerContext
    {
    }
}
