namespace NorveVia.Kpm.UI.Database.ViewModel.Documents;

/// <summary>
/// Names the document whose data has been downloaded.
/// </summary>
public sealed class DocumentDownloadedEventArgs(Guid documentId) : EventArgs
{
    /// <summary>
    /// Gets the id of the document.
    /// </summary>
    public Guid DocumentId { get; } = documentId;
}
