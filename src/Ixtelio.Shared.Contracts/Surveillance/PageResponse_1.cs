using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Paged envelope for checklist steps. The JSON names are fixed by the attributes, so renaming a C#
/// property leaves the wire format unchanged, while editing a name string breaks exchange with the
/// server.
/// </summary>
public sealed record PageResponseOfChecklistStepResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<ChecklistStepResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Same shape as every page record here: Items holds one page, HasMore marks further pages, and
/// Take and Skip echo the page size and offset used.
/// </summary>
public sealed record PageResponseOfControllerResult(
    [property: JsonPropertyName("items")] IReadOnlyList<ControllerResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

public sealed record PageResponseOfCredentialResult(
    [property: JsonPropertyName("items")] IReadOnlyList<CredentialResult> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);

/// <summary>
/// Skip plus Items.Count gives the offset for the next request.
/// </summary>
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

public sealed record PageResponseOfEndpointResponse(
    [property: JsonPropertyName("items")] IReadOnlyList<EndpointResponse> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip);
