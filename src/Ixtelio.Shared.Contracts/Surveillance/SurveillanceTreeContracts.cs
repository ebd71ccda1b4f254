namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// One node of the surveillance user tree: a user, the tenant they sit at and
/// its name, the node they sit directly under, their depth, their standing as a
/// string, and whether the node is the viewer's own.
/// </summary>
public sealed record SurveillanceTreeEntry(
    [property: JsonPropertyName("userId")] Guid UserId,
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("tenantId")] Guid TenantId,
    [property: JsonPropertyName("tenantName")] string TenantName,
    [property: JsonPropertyName("parentUserId")] Guid? ParentUserId,
    [property: JsonPropertyName("depth")] int Depth,
    [property: JsonPropertyName("standing")] string Standing,
    [property: JsonPropertyName("isSelf")] bool IsSelf);

/// <summary>
/// The caller's surveillance tree view: the visibility scope, the nodes inside
/// it, and whether the view is empty.
/// </summary>
public sealed record SurveillanceTreeView(
    [property: JsonPropertyName("visibility")] UserTreeVisibility Visibility,
    [property: JsonPropertyName("nodes")] IReadOnlyList<SurveillanceTreeEntry> Nodes,
    [property: JsonPropertyName("isEmpty")] bool IsEmpty);
