/*
 * Describes a package as a positional record for JSON exchange, with each property bound to a
 * fixed camelCase wire name.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The nullable members deserialize to null when their JSON properties are absent.
/// </summary>
public sealed record PackageRequest(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("description")] string? Description,
    [property: JsonPropertyName("credits")] double? Credits,
    [property: JsonPropertyName("amount")] double? Amount,
    [property: JsonPropertyName("currency")] string? Currency,
    [property: JsonPropertyName("isActive")] bool? IsActive,
    [property: JsonPropertyName("sortOrder")] int? SortOrder);
