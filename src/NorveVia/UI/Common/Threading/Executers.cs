using System.Windows;
using System.Windows.Threading;

namespace NorveVia.UI.Common.Threading;

/// <summary>
/// Runs actions on the UI thread.
/// </summary>
public static class Executers
{
    /// <summary>
    /// Runs the action on the application's dispatcher and waits for it.
    /// </summary>
    public static void ExecuteInUiThreadSync(Action action, DispatcherPriority priority) =>
        Application.Current.Dispatcher.Invoke(action, priority);
}
