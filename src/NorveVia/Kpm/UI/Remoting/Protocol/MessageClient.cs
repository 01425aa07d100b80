using System.IO.Pipes;
using System.Text.Json;

namespace NorveVia.Kpm.UI.Remoting.Protocol;

/// <summary>
/// Sends messages to a channel, one connection a message.
/// </summary>
public sealed class MessageClient(string channel)
{
    private const int ConnectTimeout = 10000;

    /// <summary>
    /// Sends the message and returns the reply body; an error reply throws <see cref="InvalidOperationException"/>.
    /// </summary>
    public T? Send<T>(string name, object? body = null)
    {
        using var pipe = new NamedPipeClientStream(".", channel, PipeDirection.InOut);
        pipe.Connect(ConnectTimeout);
        using var reader = new StreamReader(pipe);
        using var writer = new StreamWriter(pipe) { AutoFlush = true };
        writer.WriteLine(JsonSerializer.Serialize(new { Name = name, Body = body }));
        var reply = JsonSerializer.Deserialize<JsonElement>(reader.ReadLine()!);
        if (reply.TryGetProperty("Error", out var error)) throw new InvalidOperationException(error.GetString());
        return reply.GetProperty("Body").Deserialize<T>();
    }
}
