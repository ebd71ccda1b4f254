/*
 * Alarm panel summary serialized under camelCase JSON names; as a record it compares by value
 * across all seven properties.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Location, controller and integration endpoint links are nullable Guids, so a panel may be
/// attached to none of them.
/// </summary>
public sealed record AlarmPanelResult(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("panelKey")] string PanelKey,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("locationNodeId")] Guid? LocationNodeId,
    [property: JsonPropertyName("controllerId")] Guid? ControllerId,
    [property: JsonPropertyName("integrationEndpointId")] Guid? IntegrationEndpointId,
    [property: JsonPropertyName("status")] string Status);
