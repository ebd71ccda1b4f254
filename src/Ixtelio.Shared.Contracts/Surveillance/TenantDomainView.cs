namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// One host of a tenant. <c>IsPrimary</c> marks the primary host;
/// <c>VerifiedAtUtc</c> is the time the host was verified, or null while it is
/// unverified.
/// </summary>
public sealed record TenantDomainView(
    [property: JsonPropertyName("host")] string Host,
    [property: JsonPropertyName("isPrimary")] bool IsPrimary,
    [property: JsonPropertyName("verifiedAtUtc")] DateTimeOffset? VerifiedAtUtc);
