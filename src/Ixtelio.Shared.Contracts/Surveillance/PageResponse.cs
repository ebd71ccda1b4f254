/*
 * Defines one page wrapper for each item type, and every wrapper has the same four JSON members:
 * items, hasMore, take and skip. Each is a sealed positional record, so System.Text.Json binds
 * incoming properties to its constructor parameters by the JsonPropertyName attribute values, and
 * these names override any naming policy set on the serializer. Serializing one gives a shape such
 * as {"items":[...],"hasMore":true,"take":20,"skip":40}.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// If the JSON omits a member, the constructor receives that member's default: Items is null,
/// HasMore is false, and Take and Skip are zero.
/// </summary>
public sealed record PageResponseOfAccessEventResult(
    [property: JsonPropertyName("items")] IReadOnlyList<AccessEventResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Items is declared as IReadOnlyList, which System.Text.Json fills with a concrete List when
/// reading.
/// </summary>
public sealed record PageResponseOfAccessPointResult(
    [property: JsonPropertyName("items")] IReadOnlyList<AccessPointResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Record equality compares Items by reference, so two pages whose separate lists hold equal
/// accounts are still not equal.
/// </summary>
public sealed record PageResponseOfAccountView(
    [property: JsonPropertyName("items")] IReadOnlyList<AccountView> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// A with expression copies the record but shares the same Items list with the original.
/// </summary>
public sealed record PageResponseOfAlarmEventResult(
    [property: JsonPropertyName("items")] IReadOnlyList<AlarmEventResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Take and Skip are stored as given, and nothing here checks them against the number of entries in
/// Items.
/// </summary>
public sealed record PageResponseOfChecklistStepResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<ChecklistStepResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Because the record is sealed, it cannot be a base for other page records, so each new item type
/// needs its own record like this one.
/// </summary>
public sealed record PageResponseOfControllerResult(
    [property: JsonPropertyName("items")] IReadOnlyList<ControllerResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// The positional properties are init-only, so a page read from JSON cannot have its members
/// reassigned afterwards.
/// </summary>
public sealed record PageResponseOfCredentialResult(
    [property: JsonPropertyName("items")] IReadOnlyList<CredentialResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

public sealed record PageResponseOfDetectionSearchItem(
    [property: JsonPropertyName("items")] IReadOnlyList<DetectionSearchItem> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

public sealed record PageResponseOfDocument(
    [property: JsonPropertyName("items")] IReadOnlyList<Document> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Each element of Items is serialized under its own type's contract and nested inside the items
/// array.
/// </summary>
public sealed record PageResponseOfEndpointResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<EndpointResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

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

public sealed record PageResponseOfOrder(
    [property: JsonPropertyName("items")] IReadOnlyList<Order> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Under default serializer options, a null Items is written as "items":null rather than as an
/// empty array.
/// </summary>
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

/// <summary>
/// Under default serializer options, JSON members other than these four are skipped on read.
/// </summary>
public sealed record PageResponseOfPlaybookResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<PlaybookResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);
