/*
 * Reply payloads for control actions: closing a session, closing a talk, and acknowledging a
 * command, with JSON names set by attributes.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Has the same fields as ClosedTalkResponse but is a separate type, so the two are not
/// interchangeable.
/// </summary>
public sealed record ClosedSessionResponse([property: JsonPropertyName("sessionId")] Guid SessionId, [property: JsonPropertyName("endpointId")] Guid EndpointId, [property: JsonPropertyName("closedAtUtc")] DateTimeOffset ClosedAtUtc);

public sealed record ClosedTalkResponse([property: JsonPropertyName("sessionId")] Guid SessionId, [property: JsonPropertyName("endpointId")] Guid EndpointId, [property: JsonPropertyName("closedAtUtc")] DateTimeOffset ClosedAtUtc);

/// <summary>
/// Holds only a success flag and a message, with no command id.
/// </summary>
public sealed record CommandAcknowledgementDto([property: JsonPropertyName("success")] bool Success, [property: JsonPropertyName("message")] string Message);

/// <summary>
/// Status is a free-form string and Succeeded is a separate flag; nothing here keeps the two in
/// agreement.
/// </summary>
public sealed record CommandAcknowledgementResponse([property: JsonPropertyName("commandId")] Guid CommandId, [property: JsonPropertyName("status")] string Status, [property: JsonPropertyName("succeeded")] bool Succeeded);
