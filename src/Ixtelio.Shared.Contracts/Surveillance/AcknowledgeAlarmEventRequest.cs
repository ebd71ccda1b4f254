/*
 * Request body whose single status string travels under the JSON name status.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AcknowledgeAlarmEventRequest(
    [property: JsonPropertyName("status")] string Status);
