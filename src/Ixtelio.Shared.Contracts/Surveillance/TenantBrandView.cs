using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Reports the customer-visible white-label metadata and closed role-token colour table for one tenant.
/// </summary>
/// <param name="DisplayName">Customer-visible workspace name.</param>
/// <param name="LogoUrl">Absolute HTTPS logo URL.</param>
/// <param name="FaviconUrl">Absolute HTTPS favicon URL.</param>
/// <param name="SupportEmail">Customer-visible support shared mailbox.</param>
/// <param name="SupportPhone">Customer-visible support telephone number, or null when unpublished.</param>
/// <param name="FromName">Transactional sender display name.</param>
/// <param name="Colours">Closed role-token colour table; each value is a single hexadecimal colour.</param>
public sealed record TenantBrandView(
    [property: JsonPropertyName( "displayName" )]
    string DisplayName,
    [property: JsonPropertyName( "logoUrl" )]
    string LogoUrl,
    [property: JsonPropertyName( "faviconUrl" )]
    string FaviconUrl,
    [property: JsonPropertyName( "supportEmail" )]
    string SupportEmail,
    [property: JsonPropertyName( "supportPhone" )]
    string? SupportPhone,
    [property: JsonPropertyName( "fromName" )]
    string FromName,
    [property: JsonPropertyName( "colours" )]
    IReadOnlyDictionary<string, string> Colours
);
