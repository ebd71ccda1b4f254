/*
 * Describes one account's readiness as an immutable JSON contract record. Each JsonPropertyName
 * fixes the property's wire name, so renaming a C# property leaves the JSON unchanged.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// TenantId and CheckedAtUtc are nullable and serialize as null when unset. State, Mode and
/// ApprovalState are plain strings, so the type accepts any value, and Reasons may be empty.
/// </summary>
public sealed record AccountReadiness(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("tenantId")] Guid? TenantId,
    [property: JsonPropertyName("legalEntity")] string LegalEntity,
    [property: JsonPropertyName("provider")] string Provider,
    [property: JsonPropertyName("mode")] string Mode,
    [property: JsonPropertyName("isPlatform")] bool IsPlatform,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("approvalState")] string ApprovalState,
    [property: JsonPropertyName("hasProviderPlan")] bool HasProviderPlan,
    [property: JsonPropertyName("hasWebhookSecret")] bool HasWebhookSecret,
    [property: JsonPropertyName("checkoutOrigin")] string CheckoutOrigin,
    [property: JsonPropertyName("returnUrlCount")] int ReturnUrlCount,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("reasons")] IReadOnlyList<string> Reasons,
    [property: JsonPropertyName("providerVerified")] bool ProviderVerified,
    [property: JsonPropertyName("checkedAtUtc")] DateTimeOffset? CheckedAtUtc);
