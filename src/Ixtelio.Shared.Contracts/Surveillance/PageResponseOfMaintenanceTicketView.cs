/*
 * Wraps a page of MaintenanceTicketView entries for JSON transport, pairing the list with a
 * more-results flag and take and skip counts.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Nothing here rejects a null Items list or negative Take and Skip values.
/// </summary>
public sealed record PageResponseOfMaintenanceTicketView(
    [property: System.Text.Json.Serialization.JsonPropertyName("items")] System.Collections.Generic.IReadOnlyList<MaintenanceTicketView> Items,
    [property: System.Text.Json.Serialization.JsonPropertyName("hasMore")] bool HasMore,
    [property: System.Text.Json.Serialization.JsonPropertyName("take")] int Take,
    [property: System.Text.Json.Serialization.JsonPropertyName("skip")] int Skip);
