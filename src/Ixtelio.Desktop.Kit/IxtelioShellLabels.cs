namespace Ixtelio.Desktop.Kit;

/// <summary>The labels IxtelioShell carries: chrome labels plus the account
/// menu's labels as one object, so the host wires the account menu with a
/// single set rather than loose parameters. Supplied by the host in
/// its own language; the kit ships none.</summary>
/// <param name="Brand">The brand shown at the top of the navigation
/// column.</param>
/// <param name="Navigation">The navigation landmark's accessible
/// name.</param>
/// <param name="SkipToContent">The skip-to-main-content link's
/// label.</param>
/// <param name="OpenNavigation">The button that opens the navigation drawer
/// in a narrow window.</param>
/// <param name="CloseNavigation">The button that closes the navigation
/// drawer.</param>
/// <param name="AccountName">The account name shown above the menu
/// trigger.</param>
/// <param name="PersonMenu">The account menu's action labels.</param>
public sealed record IxtelioShellLabels(
    string Brand,
    string Navigation,
    string SkipToContent,
    string OpenNavigation,
    string CloseNavigation,
    string AccountName,
    IxtelioPersonMenuLabels PersonMenu);
