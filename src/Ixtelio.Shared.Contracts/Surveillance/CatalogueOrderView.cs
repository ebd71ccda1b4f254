namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One catalogue order for an item and period. The module reads none of its members.
/// </summary>
public sealed record CatalogueOrderView;
