using System.Diagnostics.CodeAnalysis;

namespace NorveVia.UI.Common.Guards;

/// <summary>
/// Checks conditions that the code relies on.
/// </summary>
public static class Guard
{
    /// <summary>
    /// Throws <see cref="InvalidOperationException"/> naming the condition when the value is null.
    /// </summary>
    public static void IsNotNull([NotNull] object? value, string condition)
    {
        if (value == null) throw new InvalidOperationException($"Condition failed: {condition}");
    }
}
