using System.Collections.Generic;
using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Result of get search operation.
/// </summary>
/// <param name="Items">The items.</param>
/// <param name="HasMore">The further results exist.</param>
/// <param name="Take">The query take.</param>
/// <param name="Skip">The query skip.</param>
public sealed record PageResponseOfSearchHit(
	[property: JsonPropertyName("items")]
	IReadOnlyList<SearchHit> Items,

	[property: JsonPropertyName("hasMore")]
	bool HasMore,

	[property: JsonPropertyName("take")]
	int Take,

	[property: JsonPropertyName("skip")]
	int Skip
	);
