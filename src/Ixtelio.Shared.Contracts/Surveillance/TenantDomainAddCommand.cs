namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Request to add a host to a tenant.
/// </summary>
public sealed record TenantDomainAddCommand([property: JsonPropertyName("host")] string Host);
