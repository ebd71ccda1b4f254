namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Job and run counts on the active board. The module reads none of its members.
/// </summary>
public sealed record SchedulerCounts;
