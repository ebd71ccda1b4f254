namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One legal hold on a subject. The module reads none of its members.
/// </summary>
public sealed record LegalHoldResponse;
