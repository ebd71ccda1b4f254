/*
 * Holds the six resource ids a failed read picks its copy from, and exposes five static sets, one
 * per surface. All five sets reuse the same offline title, offline body and malformed ids, so
 * changing those strings changes every surface.
 */
namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// The resource ids a governed read's non-200 outcome reads by — offline / malformed / forbidden / error —
/// one set per surface; the surfaces differ only in their forbidden and error copy.
/// </summary>
public sealed record ReadFailureWords(
    string OfflineTitle,
    string OfflineBody,
    string MalformedBody,
    string ForbiddenBody,
    string ErrorTitle,
    string ErrorBody)
{
    /// <summary>
    /// Cameras differs from Surfaces only in its forbidden id.
    /// </summary>
    public static ReadFailureWords Cameras { get; } = new(
        "local_cameras_offline_title", "local_cameras_offline_body",
        "local_cameras_malformed", "local_cameras_forbidden",
        "state_error_title", "state_error_body");

    /// <summary>
    /// Surfaces shares its forbidden id with People, but keeps the common error title and body.
    /// </summary>
    public static ReadFailureWords Surfaces { get; } = new(
        "local_cameras_offline_title", "local_cameras_offline_body",
        "local_cameras_malformed", "local_read_forbidden",
        "state_error_title", "state_error_body");

    /// <summary>
    /// Live keeps the common error title but supplies its own error body, the same shape as
    /// Playback.
    /// </summary>
    public static ReadFailureWords Live { get; } = new(
        "local_cameras_offline_title", "local_cameras_offline_body",
        "local_cameras_malformed", "local_live_notpermitted",
        "state_error_title", "local_live_failed");

    public static ReadFailureWords Playback { get; } = new(
        "local_cameras_offline_title", "local_cameras_offline_body",
        "local_cameras_malformed", "local_playback_notpermitted",
        "state_error_title", "local_playback_failed");

    /// <summary>
    /// People is the only set that replaces the error title as well as the error body.
    /// </summary>
    public static ReadFailureWords People { get; } = new(
        "local_cameras_offline_title", "local_cameras_offline_body",
        "local_cameras_malformed", "local_read_forbidden",
        "local_people_error_title", "local_people_error_body");
}
