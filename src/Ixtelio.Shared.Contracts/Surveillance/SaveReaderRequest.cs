/*
 * Immutable record holding the fields for saving one reader, with each property bound to a fixed
 * camel-case JSON key through System.Text.Json attributes.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Id, ControllerId and AntiPassbackPolicyId are nullable, so a payload can carry null for them.
/// </summary>
public sealed record SaveReaderRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("accessPointId")] Guid AccessPointId,
    [property: JsonPropertyName("controllerId")] Guid? ControllerId,
    [property: JsonPropertyName("readerKey")] string ReaderKey,
    [property: JsonPropertyName("direction")] string Direction,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled,
    [property: JsonPropertyName("antiPassbackPolicyId")] Guid? AntiPassbackPolicyId);
