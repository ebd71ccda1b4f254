using System;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Order creation request.
/// </summary>
/// <param name="TenantId">Tenant identifier, when any.</param>
/// <param name="ItemKey">Shop item key.</param>
/// <param name="Period">Subscription period.</param>
/// <param name="Mode">Checkout mode.</param>
public sealed record OrderRequest(
    [property: JsonPropertyName("tenantId")] Guid? TenantId,
    [property: JsonPropertyName("itemKey")] string ItemKey,
    [property: JsonPropertyName("period")] string Period,
    [property: JsonPropertyName("mode")] string Mode);
