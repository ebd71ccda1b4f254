/*
 * Chooses between the Offline and Error outcomes for a failed read, and decides when a read should
 * run again after reconnecting. The three Failure overloads reduce to one rule. The ApiFailureKind
 * overload turns the kind into an unreachable flag. The overload without an online argument fills
 * it in from IxtelioConnectivity.IsOnline().
 */
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Kit;

/// <summary>
/// Which outcome of the one failure copy a failed read shows - the product rule stated once.
/// </summary>
public static class IxtelioStateChoice
{
    /// <summary>No reply, after an unguarded read: Offline only when we know we are offline.</summary>
    public static IxtelioStateKind Failure(bool online, bool unreachable)
    {
        // Example: offline and unreachable gives Offline. An unreachable failure while online
        // gives Error. So does any other failure while offline.
        return !online && unreachable ? IxtelioStateKind.Offline : IxtelioStateKind.Error;
    }

    /// <summary>The one place a recognised kind is asked whether it means "no reply".</summary>
    public static IxtelioStateKind Failure(bool online, ApiFailureKind kind)
    {
        return Failure(online, kind == ApiFailureKind.Network);
    }

    /// <summary>
    /// The same mapping, with whether the machine is online asked of the platform rather than
    /// of the caller.
    /// </summary>
    public static IxtelioStateKind Failure(ApiFailureKind kind)
    {
        return Failure(IxtelioConnectivity.IsOnline(), kind);
    }

    /// <summary>
    /// True only on the reconnect edge where a read that never produced content is worth running
    /// again - because a real Error must not be retried behind the user's back, and a real
    /// result must not be refetched just because the connection flapped. One test so both pages
    /// cannot disagree about it.
    /// </summary>
    public static bool ReadAgainOnReconnect(IxtelioStateKind shown, bool online)
    {
        return shown == IxtelioStateKind.Offline && online;
    }
}
