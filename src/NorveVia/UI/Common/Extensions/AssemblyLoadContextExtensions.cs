using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;

namespace NorveVia.UI.Common.Extensions;

/// <summary>
/// Extensions of <see cref="AssemblyLoadContext"/>.
/// </summary>
public static class AssemblyLoadContextExtensions
{
    /// <summary>
    /// Resolves the names that the context can't load through the load context of the calling assembly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MapResolvingToCurrentContext(this AssemblyLoadContext context)
    {
        var current = AssemblyLoadContext.GetLoadContext(Assembly.GetCallingAssembly());
        if (current == null || current == context) return;
        context.Resolving += (_, name) => current.LoadFromAssemblyName(name);
    }
}
