using System.Globalization;
using Ixtelio.Shared.Contracts.Surveillance;
namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// The new-link form's values, checked before the call is ever made.
/// </summary>
public static class ShareLinkDraft
{
    /// <returns>
    /// The request to send, or null while anything is missing or not a whole
    /// number above zero.
    /// </returns>
    public static CreateShareLinkRequest? Create(
        string label,
        string reason,
        bool canViewLive,
        bool canTalk,
        string lifetimeHours,
        string maximumUses)
    {
        // Surrounding spaces are dropped, so a label or reason of blanks alone counts as missing,
        // and the trimmed text is what gets sent.
        var name = label.Trim();
        var why = reason.Trim();
        // At least one permission must be granted; both hours and uses must parse and be 1 or
        // more, so "0" also gives null.
        if (name.Length == 0 || why.Length == 0
            || (!canViewLive && !canTalk)
            || !TryWholeNumber(lifetimeHours, out var hours) || hours < 1
            || !TryWholeNumber(maximumUses, out var uses) || uses < 1)
        {
            return null;
        }
        return new CreateShareLinkRequest(name, why, canViewLive, canTalk, hours, uses);
    }

    /// <returns>
    /// True only for a string of plain ASCII digits that fits in an int.
    /// </returns>
    public static bool TryWholeNumber(string text, out int value)
    {
        value = 0;
        // Leading and trailing spaces are allowed, but inner spaces, signs, separators and
        // non-ASCII digits fail the loop below.
        var digits = text.Trim();
        if (digits.Length == 0)
        {
            return false;
        }
        foreach (var ch in digits)
        {
            if (!char.IsAsciiDigit(ch))
            {
                return false;
            }
        }
        // The digit check alone does not bound the size: "2147483648" passes it but TryParse
        // rejects it, so overflow returns false.
        return int.TryParse(
            digits,
            NumberStyles.None,
            CultureInfo.InvariantCulture,
            out value);
    }
}
