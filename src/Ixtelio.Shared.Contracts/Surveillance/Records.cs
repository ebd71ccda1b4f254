/*
 * Defines immutable data records exchanged as JSON. The property-targeted JsonPropertyName
 * attributes attach to each positional record's generated properties, so System.Text.Json reads
 * and writes the listed camelCase names whatever the C# names are. The records hold no logic.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Amount and the before and after balances are carried as sent; nothing here computes one from the
/// others. ReversalOfEntryId is null unless the sender links another entry.
/// </summary>
public sealed record Entry(
    [property: JsonPropertyName("id")]
    Guid Id,
    [property: JsonPropertyName("kind")]
    string Kind,
    [property: JsonPropertyName("amount")]
    double Amount,
    [property: JsonPropertyName("balanceBefore")]
    double BalanceBefore,
    [property: JsonPropertyName("balanceAfter")]
    double BalanceAfter,
    [property: JsonPropertyName("referenceType")]
    string ReferenceType,
    [property: JsonPropertyName("referenceId")]
    string ReferenceId,
    [property: JsonPropertyName("description")]
    string? Description,
    [property: JsonPropertyName("reversalOfEntryId")]
    Guid? ReversalOfEntryId,
    [property: JsonPropertyName("postedAtUtc")]
    DateTimeOffset PostedAtUtc);

/// <summary>
/// RecognitionEnabled and IsRecognisableNow are independent fields, and nothing here derives either
/// one from the consent state or dates.
/// </summary>
public sealed record EnrolledIdentityResult(
    [property: JsonPropertyName("id")]
    Guid Id,
    [property: JsonPropertyName("identityKey")]
    string IdentityKey,
    [property: JsonPropertyName("displayName")]
    string? DisplayName,
    [property: JsonPropertyName("kind")]
    string Kind,
    [property: JsonPropertyName("consentState")]
    string ConsentState,
    [property: JsonPropertyName("consentGrantedAtUtc")]
    DateTimeOffset? ConsentGrantedAtUtc,
    [property: JsonPropertyName("consentExpiresAtUtc")]
    DateTimeOffset? ConsentExpiresAtUtc,
    [property: JsonPropertyName("recognitionEnabled")]
    bool RecognitionEnabled,
    [property: JsonPropertyName("isRecognisableNow")]
    bool IsRecognisableNow);

/// <summary>
/// ExpiresAtUtc may be null, and State is an unchecked string, so any value the sender supplies
/// passes through.
/// </summary>
public sealed record Entitlement(
    [property: JsonPropertyName("id")]
    Guid Id,
    [property: JsonPropertyName("itemKey")]
    string ItemKey,
    [property: JsonPropertyName("grantedAtUtc")]
    DateTimeOffset GrantedAtUtc,
    [property: JsonPropertyName("expiresAtUtc")]
    DateTimeOffset? ExpiresAtUtc,
    [property: JsonPropertyName("state")]
    string State);
