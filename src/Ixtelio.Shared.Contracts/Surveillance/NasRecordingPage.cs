/*
 * Holds one page of recording views plus paging fields for JSON.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Nothing is computed here, so HasMore, Total, Take and Skip come from the caller and may disagree
/// with Items.Count.
/// </summary>
public sealed record NasRecordingPage(
    [property: JsonPropertyName("items")] IReadOnlyList<NasRecordingView> Items,
    [property: JsonPropertyName("hasMore")] bool HasMore,
    [property: JsonPropertyName("take")] int Take,
    [property: JsonPropertyName("skip")] int Skip,
    [property: JsonPropertyName("total")] int Total);
