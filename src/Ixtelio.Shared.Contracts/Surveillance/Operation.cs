/*
 * Immutable JSON record that groups an account, entry, journal, reservation and entitlement, each
 * under its own camelCase key, with a boolean alreadyProcessed flag.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record Operation(
    [property: JsonPropertyName("account")] Account Account,
    [property: JsonPropertyName("alreadyProcessed")] bool AlreadyProcessed,
    [property: JsonPropertyName("entry")] Entry Entry,
    [property: JsonPropertyName("journal")] Journal Journal,
    [property: JsonPropertyName("reservation")] Reservation Reservation,
    [property: JsonPropertyName("entitlement")] Entitlement Entitlement);
