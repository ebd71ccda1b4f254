/*
 * Immutable request and result shapes for the surveillance API, serialized with System.Text.Json.
 * The [property:] target puts each JsonPropertyName on the generated property, so the camelCase
 * wire names are fixed whatever naming policy the serializer is given.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The public key travels as PEM text, next to its key id and the name of its algorithm.
/// </summary>
public sealed record CommandKeyResponse(
    [property: JsonPropertyName("keyId")] string KeyId,
    [property: JsonPropertyName("algorithm")] string Algorithm,
    [property: JsonPropertyName("publicKeyPem")] string PublicKeyPem);

public sealed record CompleteMediaRequest(
    [property: JsonPropertyName("recordingId")] Guid RecordingId);

public sealed record CompleteMusterSessionRequest(
    [property: JsonPropertyName("status")] string Status);

public sealed record CompleteRequest(
    [property: JsonPropertyName("code")] string Code);

/// <summary>
/// OccurredAtUtc is nullable, so a client may send null or leave the field out.
/// </summary>
public sealed record CompleteVisitorPassRequest(
    [property: JsonPropertyName("occurredAtUtc")] DateTimeOffset? OccurredAtUtc);

public sealed record ControllerResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("controllerKey")] string ControllerKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("integrationEndpointId")] Guid? IntegrationEndpointId,
    [property: JsonPropertyName("firmwareVersion")] string FirmwareVersion,
    [property: JsonPropertyName("isEnabled")] bool IsEnabled);

/// <summary>
/// Nothing here rejects an empty or duplicated RoleIds list.
/// </summary>
public sealed record CreateAccountRequest(
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("roleIds")] IReadOnlyList<Guid> RoleIds);

/// <summary>
/// RegionJson is a plain string, so its JSON is written as an escaped string value, not a nested
/// object; Sensitivity and CooldownSeconds have no range checks here.
/// </summary>
public sealed record CreateAnalyticsRuleRequest(
    [property: JsonPropertyName("endpointId")] Guid EndpointId,
    [property: JsonPropertyName("locationNodeId")] Guid? LocationNodeId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("sensitivity")] int Sensitivity,
    [property: JsonPropertyName("cooldownSeconds")] int CooldownSeconds,
    [property: JsonPropertyName("regionJson")] string RegionJson);
