namespace NorveVia.Kpm.UI.Remoting.Messages.Viewer;

/// <summary>
/// A document of the file system to show.
/// </summary>
public sealed record FileSystemDocumentViewerParams(string FilePath);
