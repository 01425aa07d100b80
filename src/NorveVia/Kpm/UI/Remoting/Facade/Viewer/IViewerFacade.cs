using NorveVia.Kpm.UI.Remoting.Messages.Viewer;

namespace NorveVia.Kpm.UI.Remoting.Facade.Viewer;

/// <summary>
/// Calls that the main application makes on the Viewer.
/// </summary>
public interface IViewerFacade
{
    /// <summary>
    /// Shows a document of the file system.
    /// </summary>
    void ShowDocument(FileSystemDocumentViewerParams parameters);

    /// <summary>
    /// Shows a document of the database.
    /// </summary>
    void ShowDocument(DatabaseDocumentViewerParams parameters);

    /// <summary>
    /// Tells that the data of a document has been downloaded.
    /// </summary>
    void NotifyDocumentDataDownloaded(Guid guid);
}
