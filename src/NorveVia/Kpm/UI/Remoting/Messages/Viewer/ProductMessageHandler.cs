/*
 * Dispatches each incoming message by name to the Viewer facade. The two parameter records are
 * deserialized from the body, and a download notification carries a bare Guid body. Every handled
 * message replies with a null body.
 */
using System.Text.Json;
using NorveVia.Kpm.UI.Remoting.Facade.Viewer;
using NorveVia.Kpm.UI.Remoting.Protocol;

namespace NorveVia.Kpm.UI.Remoting.Messages.Viewer;

/// <summary>
/// Hands the messages of the main application to the Viewer's facade.
/// </summary>
public sealed class ProductMessageHandler(IViewerFacade facade) : IMessageHandler
{
    /// <inheritdoc />
    public object? Handle(string name, JsonElement body)
    {
        switch (name)
        {
            // The names are the record type names, so senders must use nameof of the record as the
            // message name.
            case nameof(FileSystemDocumentViewerParams):
                facade.ShowDocument(body.Deserialize<FileSystemDocumentViewerParams>()!);
                break;
            case nameof(DatabaseDocumentViewerParams):
                facade.ShowDocument(body.Deserialize<DatabaseDocumentViewerParams>()!);
                break;
            case nameof(IViewerFacade.NotifyDocumentDataDownloaded):
                facade.NotifyDocumentDataDownloaded(body.GetGuid());
                break;
            default:
                // MessageServer turns this into an Error reply, which MessageClient throws as
                // InvalidOperationException.
                throw new NotSupportedException($"Unknown message: {name}");
        }

        return null;
    }
}
