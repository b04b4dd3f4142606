/*
 * Defines what a language core supplies: identity, the extensions it claims, completion words,
 * highlighting rules, a manual in Markdown and a GenerateC conversion of source text. It also
 * defines the diagnostic record and the exception that carries one to report syntax errors.
 */
namespace LanguageCore;

public interface ILanguageCore
{
    string Id { get; }

    string Name { get; }

    IReadOnlyList<string> SourceExtensions { get; }

    IReadOnlyList<string> CompletionWords { get; }

    IReadOnlyList<SyntaxHighlightingRule> HighlightingRules { get; }

    string GetManualMarkdown();

    string GenerateC(string source);
}

public sealed record LanguageDiagnostic(
    string Message,
    int Line,
    int Column,
    string Severity = "Error");

public enum SyntaxTokenCategory
{
    Keyword,
    Type,
    Function,
    String,
    Number,
    Comment,
    Preprocessor
}

public sealed record SyntaxHighlightingRule(
    string Pattern,
    SyntaxTokenCategory Category);

public sealed class LanguageSyntaxException : Exception
{
    /// <summary>
    /// The exception's Message is the diagnostic's Message.
    /// </summary>
    public LanguageSyntaxException(LanguageDiagnostic diagnostic)
        : base(diagnostic.Message)
    {
        Diagnostic = diagnostic;
    }

    public LanguageDiagnostic Diagnostic { get; }
}
