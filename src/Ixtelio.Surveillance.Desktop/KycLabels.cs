/*
 * Maps contract state, standing, scope and account values to string keys and display tones for the
 * KYC screens, plus a few formatting helpers. The key mappers return null for values they do not
 * know, and Word turns that null into the unknown-state word. Sentence falls back when a label has
 * no entry, and Size renders byte counts.
 */
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Shared.Contracts.Surveillance;
using System.Globalization;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>Label keys and tones for the KYC surface.</summary>
public static class KycLabels
{
    /// <summary>The status word key of a stored profile state.</summary>
    public static string? ProfileStateKey(string state) => state switch
    {
        "Draft" => "local_kyc_state_draft",
        "PendingReview" => "local_kyc_state_pending",
        "PartiallyApproved" => "local_kyc_state_partly",
        "Approved" => "local_kyc_state_approved",
        "Rejected" => "local_kyc_state_rejected",
        "Reopened" => "local_kyc_state_reopened",
        _ => null,
    };

    /// <summary>
    /// Unlike profiles, field states have no PartiallyApproved, so that value maps to null here.
    /// </summary>
    public static string? FieldStateKey(string state) => state switch
    {
        "Draft" => "local_kyc_state_draft",
        "PendingReview" => "local_kyc_state_pending",
        "Approved" => "local_kyc_state_approved",
        "Rejected" => "local_kyc_state_rejected",
        "Reopened" => "local_kyc_state_reopened",
        _ => null,
    };

    /// <summary>
    /// Documents have no Draft or Reopened state; Superseded uses the replaced-word key.
    /// </summary>
    public static string? DocumentStateKey(string state) => state switch
    {
        "PendingReview" => "local_kyc_state_pending",
        "Approved" => "local_kyc_state_approved",
        "Rejected" => "local_kyc_state_rejected",
        "Superseded" => "local_kyc_state_replaced",
        _ => null,
    };

    public static string? StandingKey(string standing) => standing switch
    {
        "User" => "local_kyc_standing_user",
        "Parent" => "local_kyc_standing_parent",
        "TenantAdmin" => "local_kyc_standing_tenantadmin",
        "ModuleSuperAdmin" => "local_kyc_standing_modulesuperadmin",
        _ => null,
    };

    /// <summary>
    /// Scope comes as a number: 1, 2 and 3 map to module, subtree and self, and any other value
    /// maps to null.
    /// </summary>
    public static string? ScopeKey(long scope) => scope switch
    {
        1 => "local_people_scope_module",
        2 => "local_people_scope_subtree",
        3 => "local_people_scope_self",
        _ => null,
    };

    public static string? AccountStateKey(string state) => state switch
    {
        "Active" => "local_state_active",
        "Locked" => "local_state_locked",
        "Suspended" => "local_state_suspended",
        "Closed" => "local_state_closed",
        _ => null,
    };

    /// <summary>
    /// A null key falls back to the unknown-state word, so any of the key mappers' results can be
    /// passed straight in.
    /// </summary>
    public static string Word(IIxtelioStrings strings, string? key)
        => strings.Get(key ?? "local_kyc_state_unknown");

    /// <summary>A definition's own label, else the fallback word.</summary>
    public static string Sentence(IIxtelioStrings strings, string key, string fallbackKey)
    {
        // A result equal to the key itself counts as having no entry, and then the fallback key is
        // looked up instead.
        var text = strings.Get(key);
        return string.Equals(text, key, StringComparison.Ordinal)
            ? strings.Get(fallbackKey)
            : text;
    }

    /// <summary>
    /// Every in-progress profile state shows as a warning; Draft and unknown states are Quiet.
    /// </summary>
    public static IxtelioTone ProfileTone(string state) => state switch
    {
        "Approved" => IxtelioTone.Ok,
        "Rejected" => IxtelioTone.Bad,
        "PendingReview" or "PartiallyApproved"
            or "Reopened" => IxtelioTone.Warn,
        _ => IxtelioTone.Quiet,
    };

    /// <summary>
    /// Same mapping as profiles, minus PartiallyApproved.
    /// </summary>
    public static IxtelioTone FieldTone(string state) => state switch
    {
        "Approved" => IxtelioTone.Ok,
        "Rejected" => IxtelioTone.Bad,
        "PendingReview" or "Reopened" => IxtelioTone.Warn,
        _ => IxtelioTone.Quiet,
    };

    public static IxtelioTone DocumentTone(string state) => state switch
    {
        "Approved" => IxtelioTone.Ok,
        "Rejected" => IxtelioTone.Bad,
        "PendingReview" => IxtelioTone.Warn,
        _ => IxtelioTone.Quiet,
    };

    /// <summary>
    /// Only the two admin standings get the Info tone.
    /// </summary>
    public static IxtelioTone StandingTone(string standing) => standing switch
    {
        "ModuleSuperAdmin" or "TenantAdmin" => IxtelioTone.Info,
        _ => IxtelioTone.Quiet,
    };

    /// <summary>Whether the catalogue offers one named review action here.</summary>
    public static bool Offers(IReadOnlyList<string> actions, string action)
        => actions.Contains(action, StringComparer.Ordinal);

    /// <summary>A file size in kilobytes or megabytes.</summary>
    public static string Size(long bytes, IIxtelioStrings strings)
    {
        // From 1,048,576 bytes up, shows megabytes with at most one decimal, so 1,572,864 bytes
        // gives "1.5".
        if (bytes >= 1_048_576)
        {
            var megabytes = (bytes / 1_048_576.0).ToString("0.#", CultureInfo.CurrentCulture);
            return strings.Format("local_kyc_size_mb", megabytes);
        }
        // Rounds up to whole kilobytes with a minimum of 1: 0 bytes gives 1, 1,025 gives 2, and
        // 1,048,575 gives 1024.
        var kilobytes = Math.Max(1L, (bytes + 1023) / 1024);
        return strings.Format("local_kyc_size_kb", kilobytes);
    }
}
