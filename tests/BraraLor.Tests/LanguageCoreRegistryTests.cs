/*
 * Tests LanguageCoreRegistry through a fake core: extension lookup with or without a leading dot
 * and in any case, a later core taking over a shared extension, refusal of unknown, blank or null
 * input, and the diagnostic carried by a syntax exception.
 */
using LanguageCore;

namespace BraraLor.Tests;

// The registry is static and cannot be cleared: each test registers its own extensions and Ids.
public class LanguageCoreRegistryTests
{
    /// <summary>
    /// GenerateC always throws, putting the given source into the message at fixed position 2, 5,
    /// so tests can check what the exception carries.
    /// </summary>
    private sealed class TestCore(string id, params string[] extensions) : ILanguageCore
    {
        public string Id => id;
        public string Name => id;
        public IReadOnlyList<string> SourceExtensions => extensions;
        public IReadOnlyList<string> CompletionWords => [];
        public IReadOnlyList<SyntaxHighlightingRule> HighlightingRules => [];
        public string GetManualMarkdown() => "";
        public string GenerateC(string source) =>
            throw new LanguageSyntaxException(new LanguageDiagnostic($"Unexpected '{source}'", 2, 5));
    }

    [Fact]
    public void Register_FindsCoreWithOrWithoutDotIgnoringCase()
    {
        var core = new TestCore("a", "x", ".Y");
        LanguageCoreRegistry.Register(core);

        Assert.Same(core, LanguageCoreRegistry.GetForExtension(".X"));
        Assert.Same(core, LanguageCoreRegistry.GetForExtension("y"));
    }

    [Fact]
    public void Register_LaterCoreReplacesEarlier_AllCoresListsEachIdOnce()
    {
        var first = new TestCore("b", "b1", "b2", "b3");
        var later = new TestCore("c", "b3");
        // Ids "b" and "B" differ only in case, and the assertion below expects exactly one of them
        // in AllCores.
        LanguageCoreRegistry.Register(first, later, new TestCore("B", "b4"));

        // Both cores map "b3", and the one registered later wins.
        Assert.Same(later, LanguageCoreRegistry.GetForExtension("b3"));
        Assert.Single(LanguageCoreRegistry.AllCores, core => core.Id.Equals("b", StringComparison.OrdinalIgnoreCase));
    }

    [Fact]
    public void IsSupportedExtension_TakesDotlessAndRefusesUnknownOrBlank()
    {
        LanguageCoreRegistry.Register(new TestCore("d", ".d1"));

        Assert.True(LanguageCoreRegistry.IsSupportedExtension("D1"));
        Assert.False(LanguageCoreRegistry.IsSupportedExtension(".d2"));
        // A blank extension gives false here, while GetForExtension throws ArgumentException for
        // it.
        Assert.False(LanguageCoreRegistry.IsSupportedExtension(" "));
    }

    [Fact]
    public void GetForExtensionAndRegister_RefuseUnknownBlankOrNull()
    {
        Assert.Throws<NotSupportedException>(() => LanguageCoreRegistry.GetForExtension(".e1"));
        Assert.Throws<ArgumentException>(() => LanguageCoreRegistry.GetForExtension(" "));
        Assert.Throws<ArgumentNullException>(() => LanguageCoreRegistry.Register(null!));
    }

    [Fact]
    public void GenerateC_SyntaxErrorCarriesDiagnostic()
    {
        LanguageCoreRegistry.Register(new TestCore("f", "f1"));

        var error = Assert.Throws<LanguageSyntaxException>(() => LanguageCoreRegistry.GetForExtension("f1").GenerateC("@"));

        Assert.Equal("Unexpected '@'", error.Message);
        // The three-argument diagnostic thrown by TestCore must equal one given "Error" as its
        // fourth argument.
        Assert.Equal(new LanguageDiagnostic("Unexpected '@'", 2, 5, "Error"), error.Diagnostic);
    }
}
