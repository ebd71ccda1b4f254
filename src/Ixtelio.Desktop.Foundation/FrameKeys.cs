namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// Lookup keys for IIxtelioStrings.Get and Format. Each value is the key itself, so changing a
/// string here breaks every translation stored under the old key unless those entries are renamed
/// too. The prefix groups keys by area: app, nav, shell, signin, common and state. Keep values
/// unique, since two constants sharing a value would resolve to the same text.
/// </summary>
public static class FrameKeys
{
    public const string SessionEnded = "app_sessionended";
    public const string SkipToContent = "app_skiptocontent";
    public const string AppTitle = "app_title";
    public const string NavEndpoints = "nav_endpoints";
    public const string PersonMenu = "shell_personmenu";
    public const string Navigation = "shell_navigation";
    public const string OpenNavigation = "shell_opennavigation";
    public const string CloseNavigation = "shell_closenavigation";
    public const string PersonMenuFor = "shell_personmenufor";
    public const string Language = "shell_language";
    public const string English = "shell_english";
    public const string Hindi = "shell_hindi";
    public const string SignedInAs = "shell_signedinas";
    public const string SignOut = "signin_signout";
    public const string Email = "signin_email";
    public const string Password = "signin_password";
    public const string SignInSubmit = "signin_submit";
    public const string SignInTitle = "signin_title";
    public const string SignInSubtitle = "signin_subtitle";
    public const string SignInWorking = "signin_working";
    public const string DarkTheme = "common_darktheme";
    public const string LightTheme = "common_lighttheme";
    public const string Refresh = "common_refresh";
    public const string Cancel = "common_cancel";
    public const string Unknown = "common_unknown";
    public const string Loading = "state_loading";
    public const string LoadingBody = "state_loadingbody";
    /// <summary>
    /// Keys here mix forms, such as state_loadingbody beside state_empty_body, so copy each value
    /// exactly rather than rebuilding it from a pattern.
    /// </summary>
    public const string EmptyTitle = "state_empty_title";
    public const string EmptyBody = "state_empty_body";
    public const string ErrorTitle = "state_error_title";
    public const string ErrorBody = "state_error_body";
    public const string Retry = "state_retry";
    public const string OfflineTitle = "state_offline_title";
    public const string OfflineConnectionTitle = "state_offline_connection_title";
    public const string OfflineConnectionBody = "state_offline_connection_body";
    public const string Announced = "state_announced";
}
