using NorveVia.Kpm.UI.Remoting.Messages.Viewer;

namespace NorveVia.Kpm.UI.Remoting.Facade.Viewer;

/// <summary>
/// Calls that the Viewer makes on the main application.
/// </summary>
public interface IProductFacade
{
    /// <summary>
    /// Gets the culture, theme and beta flag of the main application.
    /// </summary>
    EnvironmentParameters GetEnvironmentParameters();

    /// <summary>
    /// Gets the data of a database document; null while it is not downloaded.
    /// </summary>
    byte[]? GetDocumentData(Guid documentId);
}
