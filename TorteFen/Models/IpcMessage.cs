using System.Text.Json.Serialization;

namespace TorteFen.Models;

/// <summary>
/// IPC message serialized as JSON.
/// </summary>
public sealed class IpcMessage
{
    /// <summary>
    /// JSON names are fixed by these attributes, so renaming a C# property keeps the wire format;
    /// changing an attribute string breaks peers that still send the old name.
    /// </summary>
    [JsonPropertyName("url")]
    public string? Url { get; set; }

    [JsonPropertyName("addUrl")]
    public string? AddUrl { get; set; }

    [JsonPropertyName("notifAction")]
    public string? NotifAction { get; set; }

    [JsonPropertyName("notifPath")]
    public string? NotifPath { get; set; }

    [JsonPropertyName("notifUrl")]
    public string? NotifUrl { get; set; }

    [JsonPropertyName("notifFeed")]
    public string? NotifFeed { get; set; }

    [JsonPropertyName("agent")]
    public AgentRequest? Agent { get; set; }

    [JsonPropertyName("widget")]
    public WidgetRequest? Widget { get; set; }

    /// <summary>The url was offered by the browser extension; the reply tells whether it was added.</summary>
    [JsonPropertyName("browser")]
    public bool Browser { get; set; }
}
