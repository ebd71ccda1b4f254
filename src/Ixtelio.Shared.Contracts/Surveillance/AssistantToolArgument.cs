namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One named argument of a tool run. The module reads none of its members.
/// </summary>
public sealed record AssistantToolArgument;
