namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>Body of <c>POST /scheduler/jobs/{name}/cancel</c>.</summary>
public sealed record SchedulerCancelRequest(
    [property: JsonPropertyName("reason")] string Reason);
