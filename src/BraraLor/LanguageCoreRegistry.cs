/*
 * Maps source-file extensions to language cores. Register indexes each core under every extension
 * it declares. The lookups normalize their argument the same way, adding a missing leading dot and
 * ignoring case, so "cs", ".cs" and ".CS" all reach one entry.
 */
using LanguageCore;

namespace BraraLor;

public static class LanguageCoreRegistry
{
    private static readonly Dictionary<string, ILanguageCore> Cores = new(StringComparer.OrdinalIgnoreCase);

    public static void Register(params ILanguageCore[] cores)
    {
        ArgumentNullException.ThrowIfNull(cores);

        foreach (var core in cores)
        {
            foreach (var extension in core.SourceExtensions)
            {
                // A later core that declares the same extension replaces the earlier one.
                Cores[extension.StartsWith('.') ? extension : "." + extension] = core;
            }
        }
    }

    /// <summary>
    /// A core registered under several extensions is listed once, deduplicated by Id ignoring case.
    /// </summary>
    public static IReadOnlyCollection<ILanguageCore> AllCores =>
        Cores.Values.DistinctBy(core => core.Id, StringComparer.OrdinalIgnoreCase).ToArray();

    public static bool IsSupportedExtension(string extension)
    {
        if (string.IsNullOrWhiteSpace(extension))
        {
            return false;
        }

        var normalized = extension.StartsWith('.') ? extension : "." + extension;

        return Cores.ContainsKey(normalized);
    }

    public static ILanguageCore GetForExtension(string extension)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(extension);

        var normalized = extension.StartsWith('.') ? extension : "." + extension;

        if (!Cores.TryGetValue(normalized, out var core))
        {
            throw new NotSupportedException($"No language core is registered for '{extension}'.");
        }

        return core;
    }
}
