/*
 * Turns a KYC profile into editable field drafts, then derives the changed values and the
 * validation problems for saving or submitting. Build flattens the fields of every section and
 * seeds Text and Baseline with the proposed text, else the live text, else an empty string.
 * Changes returns only fields that offer the requested action and whose trimmed text differs from
 * the baseline. Problems checks every field given and applies required-field checks only when
 * submitting.
 */
namespace Ixtelio.Surveillance.Desktop;

using System.Globalization;
using Ixtelio.Shared.Contracts.Surveillance;

public sealed class KycFieldDraft
{
    public required KycFieldView View { get; init; }
    public string Text { get; set; } = string.Empty;
    public required string Baseline { get; init; }
    public bool IsDocument => string.Equals(View.Kind, "Document", StringComparison.Ordinal);
    /// <summary>
    /// Document fields are never text-editable; other fields need the SaveDraft or Submit action.
    /// </summary>
    public bool IsEditable => IsDocument is false && (Offers("SaveDraft") || Offers("Submit"));
    public Guid? DocumentId => View.ProposedDocumentId ?? View.LiveDocumentId;

    public bool Offers(string action) => KycLabels.Offers(View.Actions, action);
    /// <summary>
    /// Both sides are trimmed, so whitespace-only edits do not count as changes.
    /// </summary>
    public bool IsChanged => IsDocument is false && !string.Equals(Text.Trim(), Baseline.Trim(), StringComparison.Ordinal);

    public KycFieldChange? Change() => IsChanged ? new(View.Section, View.Field, Text.Trim(), null) : null;
}

public sealed record KycDraftProblem(KycFieldDraft Field, string Key, object? Argument = null);

public static class KycDraft
{
    public static IReadOnlyList<KycFieldDraft> Build(KycProfileView profile)
    {
        ArgumentNullException.ThrowIfNull(profile);
        return profile.Sections.SelectMany(section => section.Fields).Select(field =>
        {
            var value = field.ProposedText ?? field.LiveText ?? string.Empty;
            return new KycFieldDraft { View = field, Text = value, Baseline = value };
        }).ToList();
    }

    public static IReadOnlyList<KycFieldChange> Changes(IEnumerable<KycFieldDraft> fields, bool submit)
    {
        var action = submit ? "Submit" : "SaveDraft";
        return fields.Where(field => field.Offers(action)).Select(field => field.Change()).OfType<KycFieldChange>().ToList();
    }

    public static IReadOnlyList<KycDraftProblem> Problems(IEnumerable<KycFieldDraft> fields, bool submit)
    {
        var problems = new List<KycDraftProblem>();
        foreach (var field in fields)
        {
            var problem = Problem(field, submit);
            if (problem is not null)
                problems.Add(problem);
        }
        return problems;
    }

    private static KycDraftProblem? Problem(KycFieldDraft field, bool submit)
    {
        if (field.IsDocument)
            return submit && field.View.IsRequired && field.DocumentId is null ? new KycDraftProblem(field, "local_kyc_document_required") : null;

        var text = field.Text.Trim();
        // Empty text passes when saving a draft, or when submitting a field that is not required,
        // and it skips every format check.
        if (text.Length == 0)
            return submit && field.View.IsRequired ? new KycDraftProblem(field, "local_kyc_required_error") : null;
        // A MaxLength of zero or less means no limit; 61 characters against a limit of 60 yields
        // the length key with 60 as its argument.
        if (field.View.MaxLength > 0 && text.Length > field.View.MaxLength)
            return new KycDraftProblem(field, "local_kyc_length_error", field.View.MaxLength);

        // Each field yields at most one problem, and kinds not listed get no format check; a
        // Select value must equal an option's Value exactly, including case.
        return field.View.Kind switch
        {
            "Date" when ValidDate(text) is false => new KycDraftProblem(field, "local_kyc_date_error"),
            "Phone" when ValidPhone(text) is false => new KycDraftProblem(field, "local_kyc_phone_error"),
            "Number" when ValidNumber(text) is false => new KycDraftProblem(field, "local_kyc_number_error"),
            "Select" when field.View.Options.Any(option => string.Equals(option.Value, text, StringComparison.Ordinal)) is false => new KycDraftProblem(field, "local_kyc_select_error"),
            _ => null,
        };
    }

    private static bool ValidDate(string text)
    {
        // Only a four-digit year, then a two-digit month and a two-digit day, all separated by
        // hyphens, passes, and that day must exist in that month.
        return DateOnly.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
    }

    private static bool ValidPhone(string text)
    {
        // One leading plus is dropped and then 7 to 15 ASCII digits must remain, so "+44 20 7946"
        // fails because of its spaces.
        var digits = text.StartsWith('+') ? text[1..] : text;
        return digits.Length is >= 7 and <= 15 && digits.All(char.IsAsciiDigit);
    }

    private static bool ValidNumber(string text)
    {
        // A leading sign and a decimal point are allowed, but thousands separators and exponents
        // are not, so "-3.5" passes and "1,000" fails.
        return decimal.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _);
    }
}
