/*
 * Filters and looks up label/value options by label, matching case-insensitively under the current
 * culture; neither helper changes the list it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixtelio.Desktop.Kit.Controls;

public sealed record IxtelioOption(string Label, string Value);

public static class IxtelioOptionSearch
{
    /// <summary>
    /// A null or empty query keeps every option. Any other query keeps options whose label contains
    /// it, and the result is a new list.
    /// </summary>
    public static IReadOnlyList<IxtelioOption> Filter(IReadOnlyList<IxtelioOption> options, string query) =>
        options.Where(option => string.IsNullOrEmpty(query) || option.Label.Contains(query, StringComparison.CurrentCultureIgnoreCase)).ToList();

    /// <summary>
    /// Returns null when no label matches.
    /// </summary>
    public static IxtelioOption Find(IReadOnlyList<IxtelioOption> options, string label) =>
        options.FirstOrDefault(option => string.Equals(option.Label, label, StringComparison.CurrentCultureIgnoreCase));
}
