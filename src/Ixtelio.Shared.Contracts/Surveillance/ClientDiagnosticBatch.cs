/*
 * Carries a list of client diagnostic events under the JSON key "events".
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ClientDiagnosticBatch([property: JsonPropertyName("events")] IReadOnlyList<ClientDiagnosticEvent> Events);
