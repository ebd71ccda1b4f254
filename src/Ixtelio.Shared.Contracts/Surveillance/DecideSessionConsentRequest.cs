/*
 * Request body holding a yes-or-no decision on session consent and a reason.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record DecideSessionConsentRequest(
    [property: JsonPropertyName("approved")] bool    Approved,
    [property: JsonPropertyName("reason")]   string  Reason);
