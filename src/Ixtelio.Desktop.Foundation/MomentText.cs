using System.Globalization;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// A stored UTC moment as the reader's local date and time.
/// </summary>
public static class MomentText
{
    /// <summary>
    /// The moment in local time, in the current culture's short date and time; <paramref name="fallback"/> when
    /// there is no moment (null, or the unset default).
    /// </summary>
    public static string Format(DateTime? utc, string fallback)
    {
        if (utc is not { } moment || moment == default)
        {
            return fallback;
        }

        // A UTC or unspecified value is converted to local time; a value already local stays as it is.
        return moment.ToLocalTime().ToString("g", CultureInfo.CurrentCulture);
    }
}
