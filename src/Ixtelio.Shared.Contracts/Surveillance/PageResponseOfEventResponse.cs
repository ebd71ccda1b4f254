/*
 * Wraps one page of EventResponse items for JSON transport, alongside a hasMore flag and the
 * page's take and skip values.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Attributes use the property: target so System.Text.Json sees them on the properties the
/// positional record creates.
/// </summary>
public sealed record PageResponseOfEventResponse(
    [property: JsonPropertyName("items")]
    IReadOnlyList<EventResponse> Items,
    [property: JsonPropertyName("hasMore")]
    bool HasMore,
    [property: JsonPropertyName("take")]
    int Take,
    [property: JsonPropertyName("skip")]
    int Skip);
