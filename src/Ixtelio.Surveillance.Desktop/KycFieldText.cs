/*
 * Turns a filled draft answer into display text. A Select answer becomes its option's label, a
 * Date answer becomes a short date in the current culture, and any other answer is returned as
 * stored.
 */
using Ixtelio.Desktop.Foundation;
using Ixtelio.Shared.Contracts.Surveillance;
using System.Globalization;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Plain statements about one filled KYC answer.</summary>
public static class KycFieldText
{
    /// <summary>A filled answer read back the way a person reads it.</summary>
    public static string Display(KycFieldDraft draft, IIxtelioStrings strings)
    {
        ArgumentNullException.ThrowIfNull(draft);
        ArgumentNullException.ThrowIfNull(strings);
        if (string.Equals(draft.View.Kind, "Select", StringComparison.Ordinal))
        {
            // Matches the stored text against option values with ordinal comparison; no match
            // gives the missing-option word.
            var option = draft.View.Options.FirstOrDefault(
                item => string.Equals(item.Value, draft.Text, StringComparison.Ordinal));
            return option is null
                ? strings.Get("local_kyc_missing_option")
                : KycLabels.Sentence(strings, option.LabelKey, "local_kyc_missing_option");
        }
        // A Date answer that does not parse falls through and is shown as its raw text.
        if (string.Equals(draft.View.Kind, "Date", StringComparison.Ordinal)
            && DateOnly.TryParseExact(draft.Text, "yyyy-MM-dd", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out var date))
        {
            return date.ToString("d", CultureInfo.CurrentCulture);
        }
        return draft.Text;
    }
}
