namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// Reads the section leaf out of a navigation route path, for the title bar's pair of product and section.
/// </summary>
public static class IxtelioMenuSection
{
    /// <summary>
    /// The leaf behind a route path: the trimmed <c>section</c> value of its query, or <c>null</c> when the route does
    /// not pin one. A path with no <c>section</c> query is a group landing, so <c>null</c> is not an error.
    /// </summary>
    public static string? Read(string routePath)
    {
        if (string.IsNullOrWhiteSpace(routePath))
        {
            return null;
        }

        var query = routePath.IndexOf('?', StringComparison.Ordinal);

        // A trailing "?" with nothing after it counts as no query.
        if (query < 0 || query == routePath.Length - 1)
        {
            return null;
        }

        foreach (var parameter in routePath[(query + 1)..].Split('&'))
        {
            var equals = parameter.IndexOf('=', StringComparison.Ordinal);

            // A key match is ordinal, so "Section" or " section" does not count; a parameter with
            // no "=" or an empty key is skipped.
            if (equals <= 0 || !parameter[..equals].Equals("section", StringComparison.Ordinal))
            {
                continue;
            }

            // The value is not URL-decoded; escapes such as %20 stay as written.
            var leaf = parameter[(equals + 1)..].Trim();
            // Only the first "section" parameter counts; an empty or all-space value returns null,
            // without looking for a later one.
            return leaf.Length == 0 ? null : leaf;
        }

        return null;
    }
}
