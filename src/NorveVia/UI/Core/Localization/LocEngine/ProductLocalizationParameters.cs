namespace NorveVia.UI.Core.Localization.LocEngine;

/// <summary>
/// Parameters of the product's localization.
/// </summary>
public sealed record ProductLocalizationParameters(string culture, string executablePath, bool isBeta, bool isProductTheme, string theme, bool isHighContrast);
