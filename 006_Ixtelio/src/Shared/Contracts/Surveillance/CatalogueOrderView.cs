using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One catalogue order for an item and period; Amount is read together with Currency.
/// </summary>
public sealed record CatalogueOrderView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("itemKey")] string ItemKey,
    [property: JsonPropertyName("period")] string Period,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("createdAtUtc")] DateTimeOffset CreatedAtUtc);
