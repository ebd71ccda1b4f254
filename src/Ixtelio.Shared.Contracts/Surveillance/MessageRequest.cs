using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>One message posted to the guest thread.
/// <c>ClientMessageId</c> is optional — supply it to dedupe a retried
/// submit (a network timeout followed by a retry must not send the
/// guest a doubled line); reuse the same id for the retry.</summary>
public sealed record MessageRequest(
    [property: JsonPropertyName("content")] string Content,
    [property: JsonPropertyName("clientMessageId")] Guid? ClientMessageId);
