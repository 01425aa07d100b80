using System.Runtime.Loader;
using System.Security.Principal;
using System.Threading;
using NorveVia.Kpm.UI.Remoting.ChildProcesses.StartupArguments;
using NorveVia.Kpm.UI.Remoting.Processes;
using NorveVia.Kpm.UI.Remoting.Tracer;
using NorveVia.UI.Common.Log;

namespace NorveVia.Kpm.UI.Viewer;

/// <summary>
/// Provides product Viewer process' entry point.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// Preloads the Viewer process.
    /// </summary>
    public static void Preload()
    {
        // WPF requires an STA thread, so the application runs on its own dedicated thread instead
        // of the caller's.
        var thread = new Thread(StartWpf) { Name = "Wpf" };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();

        // Blocks the caller until the WPF application exits, so Preload returns only when the
        // viewer has shut down.
        thread.Join();
    }

    private static void StartWpf() =>
        new App().Run();
}
