using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Wire-level request to record an access-control attempt carrying a credential secret.
/// </summary>
public sealed record RecordAttemptRequest(
    [property: JsonPropertyName("readerId")] System.Guid ReaderId,
    [property: JsonPropertyName("direction")] string Direction,
    [property: JsonPropertyName("credentialSecret")] string CredentialSecret,
    [property: JsonPropertyName("occurredAtUtc")] System.DateTimeOffset? OccurredAtUtc);
