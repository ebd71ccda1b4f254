using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Carries the operator-supplied fields for a new customer organization.
/// </summary>
/// <param name="DisplayName">Customer-visible workspace name.</param>
/// <param name="LegalName">Customer-facing legal entity name.</param>
/// <param name="Tier">Trial, Free, Standard, or Premium.</param>
/// <param name="Host">Unique canonical host.</param>
/// <param name="DefaultLocale">Default BCP 47 tag.</param>
/// <param name="AdministratorEmail">First human administrator address.</param>
public sealed record TenantCreateCommand(
    [property: JsonPropertyName( "displayName" )]
    string DisplayName,
    [property: JsonPropertyName( "legalName" )]
    string LegalName,
    [property: JsonPropertyName( "tier" )]
    string Tier,
    [property: JsonPropertyName( "host" )]
    string Host,
    [property: JsonPropertyName( "defaultLocale" )]
    string DefaultLocale,
    [property: JsonPropertyName( "administratorEmail" )]
    string AdministratorEmail
);
