/*
 * Shows each document in its own WPF window, as an image decoded from the document's bytes or as
 * an indeterminate progress bar while a database document has no data yet. File system documents
 * are read from disk once. Database documents are fetched through the product facade and fetched
 * again whenever the download event names their id. The subscription ends when the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NorveVia.Kpm.UI.Database.ViewModel.Documents;
using NorveVia.Kpm.UI.Remoting.Facade.Viewer;
using NorveVia.Kpm.UI.Remoting.Messages.Viewer;

namespace NorveVia.Kpm.UI.Navigation;

/// <summary>
/// Shows each document as an image in a window of its own.
/// </summary>
public sealed class ViewerViewLauncher : IViewerViewLauncher
{
    /// <inheritdoc />
    public void ShowFileSystemDocument(IProductFacade productFacade, FileSystemDocumentViewerParams parameters) =>
        new Window { Title = Path.GetFileName(parameters.FilePath), Content = CreateContent(File.ReadAllBytes(parameters.FilePath)) }.Show();

    /// <inheritdoc />
    public void ShowDatabaseDocument(IProductFacade productFacade, IDocumentViewerEvents events, DatabaseDocumentViewerParams parameters)
    {
        // The first fetch may return null, which shows the progress bar until a download
        // notification for this id arrives.
        var window = new Window { Title = parameters.Name, Content = CreateContent(productFacade.GetDocumentData(parameters.DocumentId)) };

        // Raised on the channel's thread: fetch there, set the content on the window's thread.
        EventHandler<DocumentDownloadedEventArgs> onDownloaded = (_, e) =>
        {
            // Each open database window has its own handler, so every notification reaches all of
            // them, and each ignores ids other than its own.
            if (e.DocumentId != parameters.DocumentId) return;
            var data = productFacade.GetDocumentData(parameters.DocumentId);
            // CreateContent runs inside the lambda, so the WPF element is created on the window's
            // thread. Invoke blocks the raising thread until the content is set.
            window.Dispatcher.Invoke(() => window.Content = CreateContent(data));
        };
        events.DocumentDownloaded += onDownloaded;
        // Without this, the event source would keep the handler and the window alive after close,
        // and would keep fetching for it.
        window.Closed += (_, _) => events.DocumentDownloaded -= onDownloaded;
        window.Show();
    }

    /// <summary>
    /// BitmapCacheOption.OnLoad decodes the whole stream when the frame is created, so the image
    /// does not read the MemoryStream later.
    /// </summary>
    private static UIElement CreateContent(byte[]? data) => data == null
        ? new ProgressBar { IsIndeterminate = true }
        : new Image { Source = BitmapFrame.Create(new MemoryStream(data), BitmapCreateOptions.None, BitmapCacheOption.OnLoad) };
}
