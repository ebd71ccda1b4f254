namespace Ixtelio.Desktop.Kit;

/// <summary>The action labels IxtelioPersonMenu shows: the trigger's own
/// account label is a IxtelioShell chrome label, not one of these.</summary>
/// <param name="SignedInAs">The account flyout's intro line.</param>
/// <param name="Language">The language submenu's label.</param>
/// <param name="English">The English language item.</param>
/// <param name="Hindi">The Hindi language item.</param>
/// <param name="DarkTheme">The dark-mode item.</param>
/// <param name="SignOut">The sign-out item.</param>
public sealed record IxtelioPersonMenuLabels(
    string SignedInAs,
    string Language,
    string English,
    string Hindi,
    string DarkTheme,
    string SignOut);
