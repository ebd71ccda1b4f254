/*
 * Carries one page of Entitlement items over JSON, with a hasMore flag and the take and skip
 * values for that page.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The property: target puts JsonPropertyName on the generated properties, which pins these
/// camelCase wire names over any naming policy.
/// </summary>
public sealed record PageResponseOfEntitlement(
    [property: JsonPropertyName("items")]
    IReadOnlyList<Entitlement> Items,
    [property: JsonPropertyName("hasMore")]
    bool HasMore,
    [property: JsonPropertyName("take")]
    int Take,
    [property: JsonPropertyName("skip")]
    int Skip);
