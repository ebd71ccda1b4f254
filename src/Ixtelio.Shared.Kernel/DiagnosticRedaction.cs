using System.Text.RegularExpressions;

namespace Ixtelio.Shared.Kernel;

/// <summary>
/// What a rendered diagnostic never carries: the value of a field whose name is sensitive, and a
/// bearer token wherever it appears in a value.
/// </summary>
public static class DiagnosticRedaction
{
    /// <summary>The field names whose values are always replaced, compared without case.</summary>
    public static readonly IReadOnlyList<string> SensitiveNames =
    [
        "password", "token", "accessToken", "refreshToken", "authorization", "cookie", "secret", "otp", "code",
    ];

    private static readonly Regex Jwt = new(@"eyJ[A-Za-z0-9_-]+\.[A-Za-z0-9_-]+\.[A-Za-z0-9_-]*", RegexOptions.CultureInvariant);

    /// <summary>The value as it may be written under the given field name.</summary>
    internal static string Redact(string name, string value)
        => SensitiveNames.Contains(name, StringComparer.OrdinalIgnoreCase)
            ? "***REDACTED***"
            : Jwt.Replace(value, "***REDACTED-JWT***");
}
