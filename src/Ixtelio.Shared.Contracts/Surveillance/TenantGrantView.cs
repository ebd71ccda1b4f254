/*
 * Immutable record that serializes to JSON with camelCase names, pairing an entitlement id with an
 * item key and a period string.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record TenantGrantView(
    [property: JsonPropertyName("entitlementId")] Guid EntitlementId,
    [property: JsonPropertyName("itemKey")] string ItemKey,
    [property: JsonPropertyName("period")] string Period);
