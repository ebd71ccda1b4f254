/*
 * Maps one tree entry onto a flat list row, so depth is shown by a left margin instead of nested
 * lists, and the open action appears only when the caller allows review.
 */
using Microsoft.UI.Xaml;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// Выстраивает строки дерева распространения как список. Отступ — для
/// уровней дерева без вложенных списков.
/// </summary>
public static class PeopleTreeRow
{
    /// <summary>Шаг отступа одного уровня дерева.</summary>
    public const double IndentStep = 16;

    /// <summary>Глубинный предел отступа.</summary>
    public const int IndentLevels = 8;

    /// <summary>
    /// Both the row key and the action id use the user id in hyphenated "D" form; when canReview is
    /// false, all three action fields stay null.
    /// </summary>
    public static NativeListRow From(SurveillanceTreeEntry entry, bool canReview, IIxtelioStrings strings)
    {
        ArgumentNullException.ThrowIfNull(entry);
        ArgumentNullException.ThrowIfNull(strings);

        // An empty email falls back to a localized label, and that same text feeds both the title
        // and the named action text.
        var mail = entry.Email.Length == 0 ? strings.Get("local_kyc_person") : entry.Email;

        // Indent caps depth at IndentLevels, so depth 3 gives a left margin of 3 × 16 = 48, while
        // depth 12 stops at 8 × 16 = 128.
        return new NativeListRow
        {
            Key = entry.UserId.ToString("D"),
            Title = mail,
            Subtitle = entry.TenantName.Length == 0 ? strings.Get("local_people_none") : entry.TenantName,
            StateLabel = KycLabels.Word(strings, KycLabels.StandingKey(entry.Standing)),
            StateTone = KycLabels.StandingTone(entry.Standing),
            Facts = entry.IsSelf ? strings.Get("local_people_self") : string.Empty,
            Indent = new Thickness(Math.Min(entry.Depth, IndentLevels) * IndentStep, 0, 0, 0),
            ActionLabel = canReview ? strings.Get("local_people_open") : null,
            ActionId = canReview ? "kyc:" + entry.UserId.ToString("D") : null,
            ActionName = canReview ? strings.Format("local_people_open_named", mail) : null,
        };
    }
}
