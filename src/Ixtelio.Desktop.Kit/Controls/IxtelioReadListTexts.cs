namespace Ixtelio.Desktop.Kit.Controls;

/// <summary>The reader-facing words of an IxtelioReadList, supplied by the host in its own
/// language; the kit ships none.</summary>
/// <param name="ListLabel">The list's accessible name.</param>
/// <param name="SearchLabel">The search field's label.</param>
/// <param name="SearchHint">The hint under the search field.</param>
/// <param name="ClearLabel">The search box's clear button.</param>
/// <param name="LoadingTitle">The loading state's title.</param>
/// <param name="LoadingBody">The loading state's body.</param>
/// <param name="CountFormat">The count line: {0} rows shown of {1} matches.</param>
/// <param name="MoreLabel">The "show more" button.</param>
/// <param name="EmptyTitle">The title when there are no rows at all.</param>
/// <param name="EmptyBody">The body when there are no rows at all.</param>
/// <param name="EmptyIcon">The icon name of the empty and no-result states.</param>
/// <param name="NoResultTitle">The title when the search matches no row.</param>
/// <param name="NoResultBody">The body when the search matches no row.</param>
/// <param name="ErrorTitle">The failure title when the host gave no failure words.</param>
/// <param name="ErrorBody">The failure body when the host gave no failure words.</param>
/// <param name="RetryLabel">The retry action when the host gave no failure words.</param>
public sealed record IxtelioReadListTexts(
    string ListLabel,
    string SearchLabel,
    string SearchHint,
    string ClearLabel,
    string LoadingTitle,
    string LoadingBody,
    string CountFormat,
    string MoreLabel,
    string EmptyTitle,
    string EmptyBody,
    string EmptyIcon,
    string NoResultTitle,
    string NoResultBody,
    string ErrorTitle,
    string ErrorBody,
    string RetryLabel);
