namespace NorveVia.Kpm.UI.Remoting.ChildProcesses.StartupArguments;

/// <summary>
/// Channels that the main application hands to a child process; null where absent.
/// </summary>
public sealed record ChildProcessArguments(string? ChildChannel, string? ParentChannel)
{
    /// <summary>
    /// Reads --child-channel=NAME and --parent-channel=NAME from the command line.
    /// </summary>
    public static ChildProcessArguments Parse(string[] args) =>
        new(Find(args, "--child-channel="), Find(args, "--parent-channel="));

    private static string? Find(string[] args, string prefix) =>
        args.FirstOrDefault(arg => arg.StartsWith(prefix, StringComparison.Ordinal))?[prefix.Length..];
}
