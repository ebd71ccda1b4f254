/*
 * Immutable JSON request naming an upload and giving its content type, length in bytes and a
 * SHA-256 string.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record OpenUploadRequest(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("contentType")] string ContentType,
    [property: JsonPropertyName("lengthBytes")] long LengthBytes,
    [property: JsonPropertyName("sha256")] string Sha256);
