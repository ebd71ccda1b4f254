/*
 * Immutable record reporting a subject's retention setting, a day count and an enabled flag, under
 * camelCase JSON names.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RetentionResponse(
    [property: JsonPropertyName("subject")] string Subject,
    [property: JsonPropertyName("retainDays")] int RetainDays,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);
