namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One parameter a handler accepts. The module reads none of its members.
/// </summary>
public sealed record SchedulerParameterView;
