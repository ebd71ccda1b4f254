/*
 * Read-only JSON view of a role: its id, name, description, seeded flag, permission names, and
 * counts of holders and permissions.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record RoleView(
    [property: System.Text.Json.Serialization.JsonPropertyName("roleId")] System.Guid RoleId,
    [property: System.Text.Json.Serialization.JsonPropertyName("name")] string Name,
    [property: System.Text.Json.Serialization.JsonPropertyName("description")] string Description,
    [property: System.Text.Json.Serialization.JsonPropertyName("isSeeded")] bool IsSeeded,
    [property: System.Text.Json.Serialization.JsonPropertyName("permissions")]
    System.Collections.Generic.IReadOnlyList<string> Permissions,
    [property: System.Text.Json.Serialization.JsonPropertyName("holderCount")] int HolderCount,
    [property: System.Text.Json.Serialization.JsonPropertyName("permissionCount")] int PermissionCount);
