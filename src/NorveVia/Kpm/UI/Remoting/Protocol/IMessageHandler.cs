using System.Text.Json;

namespace NorveVia.Kpm.UI.Remoting.Protocol;

/// <summary>
/// Handles the messages that come in on a channel.
/// </summary>
public interface IMessageHandler
{
    /// <summary>
    /// Handles one message and returns the reply body.
    /// </summary>
    object? Handle(string name, JsonElement body);
}
