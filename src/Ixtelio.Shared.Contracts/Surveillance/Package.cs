/*
 * Describes a package as JSON, with a string key, display text, credit and amount figures, a
 * currency string, an active flag and a sort value.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Credits and Amount are doubles, so fractional values round-trip but are subject to binary
/// floating-point rounding.
/// </summary>
public sealed record Package
(
    [property: JsonPropertyName("key")] string Key,
    [property: JsonPropertyName("displayName")] string DisplayName,
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("credits")] double Credits,
    [property: JsonPropertyName("amount")] double Amount,
    [property: JsonPropertyName("currency")] string Currency,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("sortOrder")] int SortOrder);
