using NorveVia.Kpm.UI.Remoting.Messages.Viewer;
using NorveVia.Kpm.UI.Remoting.Protocol;

namespace NorveVia.Kpm.UI.Remoting.Facade.Viewer;

/// <summary>
/// Calls the main application over its channel, one message a call.
/// </summary>
public sealed class ProductFacadeProxy(MessageClient messageClient) : IProductFacade
{
    /// <inheritdoc />
    public EnvironmentParameters GetEnvironmentParameters() =>
        messageClient.Send<EnvironmentParameters>(nameof(GetEnvironmentParameters))!;

    /// <inheritdoc />
    public byte[]? GetDocumentData(Guid documentId) =>
        messageClient.Send<byte[]>(nameof(GetDocumentData), documentId);
}
