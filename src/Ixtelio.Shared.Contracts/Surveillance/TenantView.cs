/*
 * Read-only tenant snapshot exchanged as JSON. Each wire name is fixed by an attribute, so a
 * serializer naming policy cannot rename it.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Tier and State are free strings, and no value set is enforced here. The two suspension fields
/// are nullable, and AllowedActions is carried as plain strings.
/// </summary>
public sealed record TenantView(
    [property: JsonPropertyName("id")]                Guid Id,
    [property: JsonPropertyName("slug")]              string Slug,
    [property: JsonPropertyName("displayName")]       string DisplayName,
    [property: JsonPropertyName("legalName")]         string LegalName,
    [property: JsonPropertyName("tier")]              string Tier,
    [property: JsonPropertyName("state")]             string State,
    [property: JsonPropertyName("isPlatform")]        bool IsPlatform,
    [property: JsonPropertyName("defaultLocale")]     string DefaultLocale,
    [property: JsonPropertyName("createdAtUtc")]      DateTimeOffset CreatedAtUtc,
    [property: JsonPropertyName("suspendedAtUtc")]    DateTimeOffset? SuspendedAtUtc,
    [property: JsonPropertyName("suspendedReason")]   string? SuspendedReason,
    [property: JsonPropertyName("domains")]           IReadOnlyList<TenantDomainView> Domains,
    [property: JsonPropertyName("allowedActions")]    IReadOnlyList<string> AllowedActions);
