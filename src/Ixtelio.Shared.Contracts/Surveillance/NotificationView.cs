namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One notice in the member's own inbox. The module reads none of its members.
/// </summary>
public sealed record NotificationView;
