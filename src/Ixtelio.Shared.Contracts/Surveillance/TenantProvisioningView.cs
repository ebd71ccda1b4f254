using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Current state of a tenant provisioning run.
/// </summary>
public sealed record TenantProvisioningView(
    [property: JsonPropertyName("runId")] Guid RunId,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("startedAtUtc")] DateTimeOffset StartedAtUtc,
    [property: JsonPropertyName("completedAtUtc")] DateTimeOffset? CompletedAtUtc,
    [property: JsonPropertyName("failedStep")] string? FailedStep,
    [property: JsonPropertyName("steps")] IReadOnlyList<TenantProvisioningStepView> Steps);
