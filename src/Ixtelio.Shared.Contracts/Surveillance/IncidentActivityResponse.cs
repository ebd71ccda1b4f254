namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One recorded activity on an incident's timeline. The module reads none of its members.
/// </summary>
public sealed record IncidentActivityResponse;
