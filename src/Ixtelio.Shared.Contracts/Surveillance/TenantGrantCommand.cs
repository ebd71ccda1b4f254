namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// Grants one capacity item, identified by <c>ItemKey</c>, to a tenant for the
/// given <c>Period</c>.
/// </summary>
public sealed record TenantGrantCommand(
    [property: JsonPropertyName("itemKey")] string ItemKey,
    [property: JsonPropertyName("period")] string Period);
