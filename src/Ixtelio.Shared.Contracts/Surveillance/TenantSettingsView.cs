using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Tenant settings: brand and legal entries.
/// </summary>
public sealed record TenantSettingsView(
    [property: JsonPropertyName("brand")] TenantBrandView Brand,
    [property: JsonPropertyName("legal")] IReadOnlyList<TenantLegalView> Legal);
