namespace NorveVia.Kpm.UI.Remoting.Messages.Viewer;

/// <summary>
/// Culture, beta flag and theme of the main application.
/// </summary>
public sealed record EnvironmentParameters(string Culture, bool IsBeta, string Theme);
