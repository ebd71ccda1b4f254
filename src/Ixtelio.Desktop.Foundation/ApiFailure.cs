namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// A failed call to the platform: its kind, the status code when one was answered, and what the platform said about
/// it (<c>problem+json</c>).
/// </summary>
/// <param name="Kind">What kind of failure it is; desktop code only ever matches this.</param>
/// <param name="StatusCode">The answered HTTP status, or null when none arrived.</param>
/// <param name="Message">The platform's stated sentence (<c>detail</c>), or null.</param>
/// <param name="Reason">The platform's reason code (<c>reason</c>), such as <c>auth.locked-out</c>, or null.</param>
/// <param name="TraceId">The platform's trace id for the call (<c>traceId</c>), or null.</param>
public sealed record ApiFailure(
    ApiFailureKind Kind,
    int? StatusCode,
    string? Message = null,
    string? Reason = null,
    string? TraceId = null);
