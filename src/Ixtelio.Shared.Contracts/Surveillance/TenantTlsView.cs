using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// A mapping from a custom tenant hostname to its slug, with its
/// verification state.
/// </summary>
public sealed record TenantTlsView(
    [property: JsonPropertyName("host")] string Host,
    [property: JsonPropertyName("slug")] string Slug,
    [property: JsonPropertyName("verified")] bool Verified);
