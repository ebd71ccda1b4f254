namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One catalogue plan. The module reads none of its members.
/// </summary>
public sealed record CataloguePlanView;
