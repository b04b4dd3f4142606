#:project ../src/BraraLor/BraraLor.csproj
// A caller's part: registers its own core, then prints the C made from each file given, by the file's extension.
using BraraLor;
using LanguageCore;

LanguageCoreRegistry.Register(new TextCore());

foreach (var path in args)
{
    var extension = Path.GetExtension(path);
    if (!LanguageCoreRegistry.IsSupportedExtension(extension))
    {
        Console.WriteLine($"{path}: '{extension}' is not supported.");
        continue;
    }

    Console.WriteLine(LanguageCoreRegistry.GetForExtension(extension).GenerateC(File.ReadAllText(path)));
}

// Each line of a text file becomes one puts call.
sealed class TextCore : ILanguageCore
{
    public string Id => "text";
    public string Name => "Plain text";
    public IReadOnlyList<string> SourceExtensions => ["txt"];
    public IReadOnlyList<string> CompletionWords => [];
    public IReadOnlyList<SyntaxHighlightingRule> HighlightingRules => [];
    public string GetManualMarkdown() => "Each line is printed as it stands.";

    public string GenerateC(string source) =>
        "#include <stdio.h>\n\nint main(void)\n{\n"
        + string.Concat(source.ReplaceLineEndings("\n").TrimEnd('\n').Split('\n')
            .Select(line => $"    puts(\"{line.Replace("\\", "\\\\").Replace("\"", "\\\"")}\");\n"))
        + "    return 0;\n}";
}
