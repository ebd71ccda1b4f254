using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Carries replacement white-label metadata for the currently selected tenant.
/// </summary>
/// <param name="DisplayName">Customer-visible workspace name.</param>
/// <param name="LogoUrl">Absolute HTTPS logo URL without embedded credentials.</param>
/// <param name="FaviconUrl">Absolute HTTPS favicon URL without embedded credentials.</param>
/// <param name="SupportEmail">Customer-visible support shared mailbox.</param>
/// <param name="SupportPhone">Customer-visible support telephone number, or null when not published.</param>
/// <param name="FromName">Transactional sender display name.</param>
/// <param name="Colours">Closed non-empty role-token colour table; values are hexadecimal colours.</param>
public sealed record TenantBrandCommand(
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
