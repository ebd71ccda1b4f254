using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The wire shape of one deviation from expectation. OrderId, ExpectedAmount and ActualAmount may be null;
/// OrderReference and EventKey are carried as text.
/// </summary>
public sealed record Finding(
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("orderId")] Guid? OrderId,
    [property: JsonPropertyName("orderReference")] string? OrderReference,
    [property: JsonPropertyName("eventKey")] string? EventKey,
    [property: JsonPropertyName("expectedAmount")] double? ExpectedAmount,
    [property: JsonPropertyName("actualAmount")] double? ActualAmount,
    [property: JsonPropertyName("note")] string Note,
    [property: JsonPropertyName("foundAtUtc")] DateTimeOffset FoundAtUtc);
