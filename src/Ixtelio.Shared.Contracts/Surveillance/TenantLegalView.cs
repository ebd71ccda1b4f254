/*
 * Immutable JSON view of a legal text, identified by kind, locale and integer version, with its
 * body, a processor notice and an effective-from timestamp.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Version is an int, so two views with the same kind and locale can be told apart by it.
/// </summary>
public sealed record TenantLegalView(
    [property: JsonPropertyName("kind")] string Kind,
    [property: JsonPropertyName("locale")] string Locale,
    [property: JsonPropertyName("version")] int Version,
    [property: JsonPropertyName("body")] string Body,
    [property: JsonPropertyName("processorNotice")] string ProcessorNotice,
    [property: JsonPropertyName("effectiveFromUtc")] DateTimeOffset EffectiveFromUtc);
