using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Suspend endpoint input carrying the reason for the suspension.
/// </summary>
public sealed record TenantSuspendCommand(
    [property: JsonPropertyName("reason")] string Reason);
