using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Records the one-time bootstrap invitation returned to the supervisor-client owner after tenant creation.
/// </summary>
/// <param name="UserId">The identifier of the created human administrator.</param>
/// <param name="Email">The normalized administrator address receiving setup.</param>
/// <param name="SetupToken">The plaintext invitation token returned once over TLS and never logged.</param>
/// <param name="ExpiresAtUtc">The invitation expiration instant in UTC.</param>
public sealed record TenantAdministratorInvitation(
    [property: JsonPropertyName( "userId" )]
    Guid UserId,
    [property: JsonPropertyName( "email" )]
    string Email,
    [property: JsonPropertyName( "setupToken" )]
    string SetupToken,
    [property: JsonPropertyName( "expiresAtUtc" )]
    DateTimeOffset ExpiresAtUtc
);
