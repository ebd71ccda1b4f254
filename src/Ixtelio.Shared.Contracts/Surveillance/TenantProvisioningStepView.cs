/*
 * Immutable JSON view of one provisioning step, with its name, state and detail as strings and a
 * nullable completion timestamp.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record TenantProvisioningStepView(
    [property: JsonPropertyName("step")] string Step,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("detail")] string Detail,
    [property: JsonPropertyName("completedAtUtc")] DateTimeOffset? CompletedAtUtc);
