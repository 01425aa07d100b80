/*
 * Process entry point: Main only calls EntryPoint.Preload.
 */
using NorveVia.Kpm.UI.Viewer;

namespace NorveVia.Kpm.UI.Remoting.Processes;

internal static class Program
{
    private static void Main() => EntryPoint.Preload();
}
