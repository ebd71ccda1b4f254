/*
 * Immutable record for a command delivered to an endpoint, bundling its payload with a SHA-256
 * hash field, a nonce, an expiry, and a signature with its key id and algorithm.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Expiry appears twice, as a DateTimeOffset and as text; this record neither computes the hash nor
/// checks the signature, so those fields hold whatever the sender set.
/// </summary>
public sealed record DeliveredCommand(
    [property: JsonPropertyName("commandId")]         Guid           CommandId,
    [property: JsonPropertyName("endpointId")]        Guid           EndpointId,
    [property: JsonPropertyName("kind")]              string         Kind,
    [property: JsonPropertyName("payload")]           string         Payload,
    [property: JsonPropertyName("payloadSha256")]     string         PayloadSha256,
    [property: JsonPropertyName("nonce")]             string         Nonce,
    [property: JsonPropertyName("expiresAtUtc")]      DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("expiresAtText")]     string         ExpiresAtText,
    [property: JsonPropertyName("signingKeyId")]      string         SigningKeyId,
    [property: JsonPropertyName("signatureAlgorithm")] string        SignatureAlgorithm,
    [property: JsonPropertyName("signature")]         string         Signature);
