/*
 * Immutable menu entry whose properties serialize under fixed camelCase JSON names, pairing a node
 * key with two labels, an icon key and a route.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// SortOrder is a plain integer carried as given.
/// </summary>
public sealed record CapabilityMenuEntry(
    [property: JsonPropertyName("nodeKey")] string NodeKey,
    [property: JsonPropertyName("labelEn")] string LabelEn,
    [property: JsonPropertyName("labelHi")] string LabelHi,
    [property: JsonPropertyName("iconKey")] string IconKey,
    [property: JsonPropertyName("routePath")] string RoutePath,
    [property: JsonPropertyName("sortOrder")] int SortOrder);
