using System.Diagnostics;
using NorveVia.Kpm.UI.Remoting.ChildProcesses.StartupArguments;
using NorveVia.Kpm.UI.Remoting.Protocol;

namespace NorveVia.Kpm.UI.Remoting.ChildProcesses;

/// <summary>
/// Joins a child process to the main application.
/// </summary>
public sealed class ChildProcessHost
{
    private ChildProcessHost(MessageClient? messageClient) => MessageClient = messageClient;

    /// <summary>
    /// Gets the client of the parent channel.
    /// </summary>
    public MessageClient? MessageClient { get; }

    /// <summary>
    /// Traces to a file in the temp folder, serves the child channel and connects the parent channel.
    /// </summary>
    public static ChildProcessHost Start(ChildProcessArguments arguments, IMessageHandler messageHandler, string traceFilePrefix)
    {
        Trace.Listeners.Add(new TextWriterTraceListener(Path.Combine(Path.GetTempPath(), $"{traceFilePrefix}_{Environment.ProcessId}.log")));
        Trace.AutoFlush = true;
        if (arguments.ChildChannel != null) MessageServer.Start(arguments.ChildChannel, messageHandler);
        return new ChildProcessHost(arguments.ParentChannel == null ? null : new MessageClient(arguments.ParentChannel));
    }
}
