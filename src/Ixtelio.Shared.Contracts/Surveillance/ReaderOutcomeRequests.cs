/*
 * Immutable records that System.Text.Json serializes under the camel-case names set by each
 * JsonPropertyName attribute, so the wire names stay fixed even if a C# member is renamed.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// ControllerId and AntiPassbackPolicyId are nullable and are written as JSON null by default when
/// unset.
/// </summary>
public sealed record ReaderResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("accessPointId")] Guid AccessPointId,
    [property: JsonPropertyName("controllerId")] Guid? ControllerId,
    [property: JsonPropertyName("readerKey")] string ReaderKey,
    [property: JsonPropertyName("direction")] string Direction,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled,
    [property: JsonPropertyName("antiPassbackPolicyId")] Guid? AntiPassbackPolicyId);

public sealed record RaiseEventRequest(
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("detail")] string? Detail);

public sealed record PurchaseRequest(
    [property: JsonPropertyName("itemKey")] string ItemKey);
