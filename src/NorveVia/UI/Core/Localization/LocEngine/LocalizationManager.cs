using System.Globalization;

namespace NorveVia.UI.Core.Localization.LocEngine;

/// <summary>
/// Localization of the process.
/// </summary>
public static class LocalizationManager
{
    /// <summary>
    /// Gets the parameters of the last initialization.
    /// </summary>
    public static ProductLocalizationParameters? Parameters { get; private set; }

    /// <summary>
    /// Applies the culture as the UI culture of the process and keeps the parameters.
    /// </summary>
    public static void Initialize(ProductLocalizationParameters parameters)
    {
        var culture = CultureInfo.GetCultureInfo(parameters.culture);
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        CultureInfo.CurrentUICulture = culture;
        Parameters = parameters;
    }
}
