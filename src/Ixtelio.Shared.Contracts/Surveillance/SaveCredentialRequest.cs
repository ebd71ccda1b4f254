/*
 * Immutable JSON request shape for saving a cardholder credential, including its secret, state and
 * optional validity window.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// CardholderId is a non-nullable Guid, so under default serializer settings an omitted value binds
/// to default(Guid); either effective bound may be null.
/// </summary>
public sealed record SaveCredentialRequest(
    [property: JsonPropertyName("id")] Guid? Id,
    [property: JsonPropertyName("cardholderId")] Guid CardholderId,
    [property: JsonPropertyName("credentialType")] string CredentialType,
    [property: JsonPropertyName("credentialSecret")] string CredentialSecret,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("effectiveFromUtc")] DateTimeOffset? EffectiveFromUtc,
    [property: JsonPropertyName("effectiveUntilUtc")] DateTimeOffset? EffectiveUntilUtc);
