using System.Diagnostics;

namespace NorveVia.UI.Common.Log;

/// <summary>
/// Writes trace messages of one component through <see cref="Trace"/>.
/// </summary>
public sealed class ComponentTracer
{
    private readonly string _component;

    private ComponentTracer(string component) => _component = component;

    /// <summary>
    /// Gets the tracer of the component.
    /// </summary>
    public static ComponentTracer Get(string component) => new(component);

    /// <summary>
    /// Traces an informational message.
    /// </summary>
    public void TraceInformation(string message) => Trace.TraceInformation($"{_component}: {message}");

    /// <summary>
    /// Traces an error message.
    /// </summary>
    public void TraceError(string message) => Trace.TraceError($"{_component}: {message}");
}
