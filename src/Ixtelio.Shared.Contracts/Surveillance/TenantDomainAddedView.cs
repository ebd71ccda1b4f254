namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Response to adding a host to a tenant: the host's identifier together with
/// the <see cref="VerificationToken"/> to publish under <see cref="TxtName"/>
/// as a DNS TXT record so the host can be verified.
/// </summary>
public sealed record TenantDomainAddedView(
    [property: JsonPropertyName("domainId")] Guid DomainId,
    [property: JsonPropertyName("host")] string Host,
    [property: JsonPropertyName("verificationToken")] string VerificationToken,
    [property: JsonPropertyName("txtName")] string TxtName);
