using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>Enable or disable the integration.</summary>
public sealed record SetIntegrationEnabledRequest(
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);

/// <summary>Update the status of an investigation.</summary>
public sealed record SetInvestigationStatusRequest(
    [property: JsonPropertyName("status")] string Status);

/// <summary>Activate or deactivate a location.</summary>
public sealed record SetLocationActiveRequest(
    [property: JsonPropertyName("isActive")] bool IsActive);

/// <summary>Set a manual presence state.</summary>
public sealed record SetManualPresenceRequest(
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset? OccurredAtUtc);

/// <summary>Set a new password.</summary>
public sealed record SetPasswordRequest(
    [property: JsonPropertyName("token")] string Token,
    [property: JsonPropertyName("newPassword")] string NewPassword);

/// <summary>Set retention settings for a subject.</summary>
public sealed record SetRetentionRequest(
    [property: JsonPropertyName("subject")] string Subject,
    [property: JsonPropertyName("retainDays")] int RetainDays,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);

/// <summary>Enable or disable schedule-based recording.</summary>
public sealed record SetScheduleEnabledRequest(
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);

/// <summary>Assign a layout.</summary>
public sealed record SetWallAssignmentRequest(
    [property: JsonPropertyName("layoutId")] Guid LayoutId);
