namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One purchasable catalogue item. The module reads none of its members.
/// </summary>
public sealed record CatalogueItemView;
