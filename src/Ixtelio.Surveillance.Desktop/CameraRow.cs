/*
 * One directory endpoint as the native client keeps it: the fields the directory's row reader
 * accepts, and nothing of the wire shape beyond them.
 */
namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// One camera of the directory, as read by <see cref="SurveillanceApi.ListCamerasAsync"/> and
/// returned by a create or retire.
/// </summary>
/// <param name="Id">The endpoint's id.</param>
/// <param name="Name">The endpoint's name, never empty.</param>
/// <param name="Kind">The endpoint kind code, never empty.</param>
/// <param name="ConnectionState">The connection state code, never empty.</param>
/// <param name="Location">The location the operator set, or null.</param>
/// <param name="LastSeenAtUtc">When the endpoint was last seen, or null when never or unreadable.</param>
public sealed record CameraRow(
    Guid Id,
    string Name,
    string Kind,
    string ConnectionState,
    string? Location,
    DateTime? LastSeenAtUtc);
