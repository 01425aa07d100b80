namespace NorveVia.Kpm.UI.Remoting.Messages.Viewer;

/// <summary>
/// A document of the database to show.
/// </summary>
public sealed record DatabaseDocumentViewerParams(Guid DocumentId, string Name);
