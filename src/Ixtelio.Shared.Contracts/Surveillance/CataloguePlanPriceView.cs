namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One period's price of a catalogue plan. The module reads none of its members.
/// </summary>
public sealed record CataloguePlanPriceView;
