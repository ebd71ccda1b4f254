using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One page of alert rules as the server sends it. The JsonPropertyName values must match the
/// server's camelCase field names; renaming a property is safe, changing a string breaks
/// deserialization. A field absent from the JSON leaves its default: null Items, false HasMore,
/// zero Take and Skip.
/// </summary>
public sealed record PageResponseOfNotificationRuleView(
    [property: JsonPropertyName("items")] IReadOnlyList<NotificationRuleView> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

public sealed record PageResponseOfNotificationView(
    [property: JsonPropertyName("items")] IReadOnlyList<NotificationView> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Same page shape as the record above; the next page starts at Skip + Take, for example Skip 40
/// and Take 20 gives 60.
/// </summary>
public sealed record PageResponseOfOrder(
    [property: JsonPropertyName("items")] IReadOnlyList<Order> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

public sealed record PageResponseOfPackage(
    [property: JsonPropertyName("items")] IReadOnlyList<Package> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

public sealed record PageResponseOfPatrolRunResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<PatrolRunResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

public sealed record PageResponseOfPlaybookResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<PlaybookResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);
