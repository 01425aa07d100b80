namespace NorveVia.Kpm.UI.Remoting.Tracer;

/// <summary>
/// Trace components of the Viewer.
/// </summary>
public static class ViewerTraceComponents
{
    /// <summary>
    /// The Viewer application.
    /// </summary>
    public const string Application = "Viewer";
}
