namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Result of creating a tenant with its first administrator invitation.
/// </summary>
public sealed record TenantCreatedView(
    [property: JsonPropertyName("tenant")] TenantView Tenant,
    [property: JsonPropertyName("administratorInvitation")] TenantAdministratorInvitation AdministratorInvitation);
