namespace NorveVia.Kpm.UI.Database.ViewModel.Documents;

/// <summary>
/// Events that the document views follow.
/// </summary>
public interface IDocumentViewerEvents
{
    /// <summary>
    /// Occurs when the data of a document has been downloaded.
    /// </summary>
    event EventHandler<DocumentDownloadedEventArgs>? DocumentDownloaded;
}
