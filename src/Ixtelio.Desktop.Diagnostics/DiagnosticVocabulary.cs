using Ixtelio.Shared.Kernel;

namespace Ixtelio.Desktop.Diagnostics;

/// <summary>
/// The diagnostic vocabulary in one place: the redaction markers, the category and level
/// names, and the attribute names that are redacted.
/// </summary>
internal static class DiagnosticVocabulary
{
    internal const string RedactedMarker = "***REDACTED***";
    internal const string RedactedTokenMarker = "***REDACTED-JWT***";

    internal static readonly IReadOnlyList<string> Categories;
    internal static readonly IReadOnlyList<string> Levels;

    /// <summary>The names redacted from native-event attributes.</summary>
    internal static readonly IReadOnlyList<string> SensitiveNames = DiagnosticRedaction.SensitiveNames;

    static DiagnosticVocabulary()
    {
        // Read from the kernel's own declarations rather than restated, so they cannot drift
        // apart from the enums.
        Categories = Enum.GetNames<DiagnosticCategory>();
        Levels = Enum.GetNames<DiagnosticLevel>();
    }
}
