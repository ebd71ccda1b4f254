/*
 * Bundles the offline and error titles and bodies with a retry label, and returns the title and
 * body for a chosen IxtelioStateKind. From takes the offline words from the string source by key.
 * The error words and retry label come from the caller.
 */
using System;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Kit;

/// <summary>
/// The two natural-language outcomes of a failed read as one unit, with the pick <em>made here</em>
/// rather than left to each page.
/// </summary>
public sealed record IxtelioFailureWords(string OfflineTitle, string OfflineBody, string ErrorTitle,
    string ErrorBody, string RetryLabel)
{
    public static IxtelioFailureWords From(IIxtelioStrings strings, string errorTitle,
        string errorBody, string retryLabel)
    {
        ArgumentNullException.ThrowIfNull(strings);
        return new(strings.Get("state_offline_connection_title"), strings.Get("state_offline_connection_body"),
            errorTitle, errorBody, retryLabel);
    }

    /// <summary>The outcome's own title and body - pick first, then ask for the words.</summary>
    public (string Title, string Body) For(IxtelioStateKind kind)
    {
        // Any kind other than Offline gets the error words.
        return kind == IxtelioStateKind.Offline ? (OfflineTitle, OfflineBody) : (ErrorTitle, ErrorBody);
    }
}
