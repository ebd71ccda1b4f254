/*
 * Request body whose only field is a free-text reason string.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ReleaseWallTakeoverRequest(
    [property: JsonPropertyName("reason")] string Reason);
