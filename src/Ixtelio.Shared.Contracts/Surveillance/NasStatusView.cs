using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Result of testing a configured NAS source.
/// </summary>
public sealed record NasTestView(
	[property: JsonPropertyName("ok")] bool Ok,
	[property: JsonPropertyName("message")] string Message,
	[property: JsonPropertyName("entries")] int Entries);

/// <summary>
/// Indexing and cache status of the surveillance recording library, with the
/// filter vocabulary for cameras, kinds, SMB versions and sort orders.
/// </summary>
public sealed record NasStatusView(
	[property: JsonPropertyName("sources")] IReadOnlyList<NasSourceView> Sources,
	[property: JsonPropertyName("cameras")] IReadOnlyList<string> Cameras,
	[property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds,
	[property: JsonPropertyName("smbVersions")] IReadOnlyList<string> SmbVersions,
	[property: JsonPropertyName("sorts")] IReadOnlyList<string> Sorts,
	[property: JsonPropertyName("ffmpegAvailable")] bool FfmpegAvailable,
	[property: JsonPropertyName("ffprobeAvailable")] bool FfprobeAvailable,
	[property: JsonPropertyName("cacheConfigured")] bool CacheConfigured,
	[property: JsonPropertyName("totalRecordings")] int TotalRecordings,
	[property: JsonPropertyName("availableRecordings")] int AvailableRecordings,
	[property: JsonPropertyName("missingRecordings")] int MissingRecordings,
	[property: JsonPropertyName("pendingProbes")] int PendingProbes,
	[property: JsonPropertyName("pendingThumbnails")] int PendingThumbnails,
	[property: JsonPropertyName("pendingTranscodes")] int PendingTranscodes,
	[property: JsonPropertyName("lastScanAtUtc")] DateTimeOffset? LastScanAtUtc);
