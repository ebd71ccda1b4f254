namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// One reader's read status: whether a read was asked, whether one is in flight, the last failure and the time the
/// backing data was last confirmed.
/// </summary>
public sealed class ReadState
{
    /// <summary>
    /// Whether a read has been asked — latched, and cleared only by <see cref="Reset"/>.
    /// </summary>
    public bool Started { get; private set; }

    /// <summary>
    /// Whether a read is in flight.
    /// </summary>
    public bool Busy { get; private set; }

    /// <summary>
    /// The last read's failure, or none when it succeeded.
    /// </summary>
    public ApiFailure? Failure { get; private set; }

    /// <summary>
    /// The confirmed read time of the data currently backing the caller's reads; null means no read has succeeded.
    /// </summary>
    /// <remarks>
    /// Nullable rather than defaulted: "never read" and "read at some moment" must stay distinguishable.
    /// </remarks>
    public DateTime? ConfirmedUtc { get; private set; }

    /// <summary>
    /// Claims the reader's read — sets <see cref="Started"/> and <see cref="Busy"/> — and says whether this call did
    /// the claiming.
    /// </summary>
    /// <remarks>
    /// Returns <see langword="false" /> when a read was already claimed; the caller must then leave it alone.
    /// </remarks>
    public bool Begin()
    {
        // Started stays set after success or failure, so a second Begin returns false until Reset.
        if (Started)
        {
            return false;
        }

        Started = true;
        Busy = true;
        return true;
    }

    /// <summary>
    /// Marks a read in flight.
    /// </summary>
    public void Running()
    {
        // Sets Busy without touching Started, for a later run of a read that Begin already
        // claimed.
        Busy = true;
    }

    /// <summary>
    /// The read confirmed the data at <paramref name="confirmedUtc"/>, clearing any failure.
    /// </summary>
    public void Succeeded(DateTime confirmedUtc)
    {
        Failure = null;
        ConfirmedUtc = confirmedUtc;
        Busy = false;
    }

    /// <summary>
    /// Surfaces the read's failure; the host decides what to show. A failure is not proof of absent data.
    /// </summary>
    public void Failed(ApiFailure failure)
    {
        // ConfirmedUtc is kept, so earlier confirmed data stays usable beside the new failure.
        Failure = failure;
        Busy = false;
    }

    /// <summary>
    /// Clears busy without touching <see cref="Failure"/> — the read was cancelled, which is no conclusion about the
    /// data.
    /// </summary>
    public void Cancelled()
    {
        // Started stays latched, so Begin keeps returning false after a cancellation until Reset.
        Busy = false;
    }

    /// <summary>
    /// Discards what the reader confirmed: neither asked nor confirmed, nothing failed, nothing busy.
    /// </summary>
    public void Reset()
    {
        // Clearing Started lets the next Begin claim again.
        Started = false;
        Busy = false;
        Failure = null;
        ConfirmedUtc = null;
    }
}
