using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Skip is the offset and Take the window size; with Skip 40 and Take 20, the next request uses
/// Skip 60 while HasMore is true. Items may hold fewer than Take entries.
/// </summary>
public sealed record PageResponseOfAccessEventResult(
    [property: JsonPropertyName("items")] IReadOnlyList<AccessEventResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Same paging shape as the access event page, bound to the same camelCase JSON names.
/// </summary>
public sealed record PageResponseOfAccessPointResult(
    [property: JsonPropertyName("items")] IReadOnlyList<AccessPointResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Same paging shape, for account views.
/// </summary>
public sealed record PageResponseOfAccountView(
    [property: JsonPropertyName("items")] IReadOnlyList<AccountView> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Same paging shape, for alarm events.
/// </summary>
public sealed record PageResponseOfAlarmEventResult(
    [property: JsonPropertyName("items")] IReadOnlyList<AlarmEventResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);
