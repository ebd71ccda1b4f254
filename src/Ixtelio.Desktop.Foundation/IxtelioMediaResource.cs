namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// The value a module's "media-source" capability yields: the random-access stream the platform reads, plus the
/// content type the module fetched it under, so the player can hand over an explicit stream with an explicit type
/// instead of guessing from a byte-origin URL.
/// </summary>
public sealed record IxtelioMediaResource(IxtelioMediaStream Stream, string ContentType);
