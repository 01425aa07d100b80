using NorveVia.Kpm.UI.Database.ViewModel.Documents;
using NorveVia.Kpm.UI.Remoting.Facade.Viewer;
using NorveVia.Kpm.UI.Remoting.Messages.Viewer;

namespace NorveVia.Kpm.UI.Navigation;

/// <summary>
/// Opens the views of the Viewer.
/// </summary>
public interface IViewerViewLauncher
{
    /// <summary>
    /// Shows a document of the file system in a window of its own.
    /// </summary>
    void ShowFileSystemDocument(IProductFacade productFacade, FileSystemDocumentViewerParams parameters);

    /// <summary>
    /// Shows a document of the database in a window of its own, refreshed when its data is downloaded.
    /// </summary>
    void ShowDatabaseDocument(IProductFacade productFacade, IDocumentViewerEvents events, DatabaseDocumentViewerParams parameters);
}
