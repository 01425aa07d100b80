using System.IO.Pipes;
using System.Text.Json;

namespace NorveVia.Kpm.UI.Remoting.Protocol;

/// <summary>
/// Serves a channel, one message after another.
/// </summary>
public static class MessageServer
{
    /// <summary>
    /// Serves the channel with the handler on a background thread for the life of the process.
    /// </summary>
    public static void Start(string channel, IMessageHandler handler) =>
        new Thread(() => Serve(channel, handler)) { IsBackground = true, Name = channel }.Start();

    private static void Serve(string channel, IMessageHandler handler)
    {
        for (var pipe = Listen(channel); ; )
        {
            pipe.WaitForConnection();
            using var connected = pipe;

            // The next instance listens before this one closes: no client meets a closing one.
            pipe = Listen(channel);
            using var reader = new StreamReader(connected);
            using var writer = new StreamWriter(connected) { AutoFlush = true };
            object reply;
            try
            {
                var message = JsonSerializer.Deserialize<JsonElement>(reader.ReadLine()!);
                reply = new { Body = handler.Handle(message.GetProperty("Name").GetString()!, message.GetProperty("Body")) };
            }
            catch (Exception ex)
            {
                reply = new { Error = ex.Message };
            }

            writer.WriteLine(JsonSerializer.Serialize(reply));
        }
    }

    private static NamedPipeServerStream Listen(string channel) =>
        new(channel, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
}
