namespace NorveVia.Kpm.UI.Common.Helpers;

/// <summary>
/// Sets the application's context switches.
/// </summary>
public static class AppContextFacade
{
    /// <summary>
    /// Sets whether WPF scales windows when the DPI changes.
    /// </summary>
    public static void SetDoNotScaleForDpiChanges(bool doNotScaleDpi) =>
        AppContext.SetSwitch("Switch.System.Windows.DoNotScaleForDpiChanges", doNotScaleDpi);
}
