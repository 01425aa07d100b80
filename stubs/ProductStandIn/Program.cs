// A stand-in for the main application: serves the Viewer's parent channel, starts the Viewer and tells it what to show.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Text.Json;
using NorveVia.Kpm.UI.Remoting.Messages.Viewer;
using NorveVia.Kpm.UI.Remoting.Protocol;

var (child, parent) = ($"viewer-{Guid.NewGuid():N}", $"product-{Guid.NewGuid():N}");
var downloaded = new ConcurrentDictionary<Guid, string>();
MessageServer.Start(parent, new ProductHandler(downloaded));
using var viewer = Process.Start(args[0], [$"--child-channel={child}", $"--parent-channel={parent}"]);
var client = new MessageClient(child);
client.Send<object>(nameof(FileSystemDocumentViewerParams), new FileSystemDocumentViewerParams(args[1]));
foreach (var image in args.Skip(1))
{
    var id = Guid.NewGuid();
    client.Send<object>(nameof(DatabaseDocumentViewerParams), new DatabaseDocumentViewerParams(id, Path.GetFileName(image)));
    downloaded[id] = image;
    client.Send<object>("NotifyDocumentDataDownloaded", id);
}

viewer.WaitForExit();

internal sealed class ProductHandler(ConcurrentDictionary<Guid, string> downloaded) : IMessageHandler
{
    public object? Handle(string name, JsonElement body) => name switch
    {
        "GetEnvironmentParameters" => new EnvironmentParameters(CultureInfo.CurrentUICulture.Name, false, "Light"),
        "GetDocumentData" => downloaded.TryGetValue(body.GetGuid(), out var image) ? File.ReadAllBytes(image) : null,
        _ => throw new NotSupportedException(name),
    };
}
